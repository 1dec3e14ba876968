/*
 * Serves master-data requests by reading and saving billing-charge rates for business partners,
 * lock periods, ledger depreciation rates, cash discount slabs, currency conversion rates and
 * ledgers. Every method first null-checks its main argument and then obtains APIExtendedData from
 * the result object; its db_name, or division_id for lock periods, chooses which data to read.
 * When that lookup gives null, the prepared Error object is returned as it is. Display methods run
 * either a named query through LANRERIAWebDataUtility.GetData or built SQL through
 * FWDataFunctions.GetMiscData, map the DataRows into info objects, serialise them into
 * JsonDataTable and finish with ReturnOK. Save methods pass their input whole to
 * FWSaveDisplayMasterFunction or FWDataFunctions, and in the display methods both a non-empty
 * errStr and a caught exception become an Error result carrying the message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using LANRERIAIntUtility;
using System.Net.Http;
using SendGrid;
using SendGrid.Helpers.Mail;
using LANRERIAIntUserControl;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        #region BP Billing Charges Master
        /// <summary>
        /// Loads one billing-charges rate master by ID and returns it as JSON: header fields, the
        /// branch and party lists it covers, its per-party rate details and the common master
        /// fields. A null ID is rejected as InvalidInput, but an empty string is passed on to the
        /// query unchanged.
        /// </summary>
        public LANRERIAServiceRetObject Display_BPBillingChargesMaster(String ID)
        {
            if(ID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "ID"));

            String errStr = string.Empty;
            // retObj is built as an Error result before GetExtendedData is called with it, so the
            // null-ed path below returns this same object rather than a new one.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {
                APIExtendedData ed = APIExtendedData.GetExtendedData(retObj);
                if (ed == null)
                    return FWUtilityFunction.ReturnWithQuery(retObj);

                // Header columns are read only from the first returned row, while the loop further
                // down collects BranchID and PartyID from every row of the same table.
                DataSet dt = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstRate, ed.db_name, new Object[] { ID }, false, out errStr, true);

                if (!string.IsNullOrWhiteSpace(errStr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errStr));

                // An empty or missing result set is reported as Error with "Data Not Exist", not
                // as DataNotAvailable.
                if (LANRERIAValidateData.IsNotValidDataSet(dt))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist"));

                LANRERIAWebBPBillingChargesMasterInfo info                  = new LANRERIAWebBPBillingChargesMasterInfo();

                DataRow dr                                             = dt.Tables[0].Rows[0];
                info.CommonInfo.ID                                     = ID;
                info.CommonInfo.Code.Display(dr);
                // MasterType is stored as an integer column and cast directly to the
                // LANRERIAMenuMaster enum.
                info.CommonInfo.MasterType                             = (LANRERIAMenuMaster) LANRERIAConvert.ToInt32(dr["MasterType"]);
                info.CommonInfo.Name                                   = LANRERIAConvert.ToString(dr["Name"]);
                info.CommonInfo.Inactive                               = LANRERIAConvert.ToBoolean(dr["Inactive"]);
                info.BranchWise                                        = LANRERIAConvert.ToBoolean(dr["BranchWise"]);
                info.SubPartyWise                                      = LANRERIAConvert.ToBoolean(dr["PartyWise"]);
                info.CurrencyID                                        = LANRERIAConvert.ToString(dr["CurrencyID"]);
                info.EffectiveFrom                                     = LANRERIAConvert.ToDateTimeString(dr["EffectiveFrom"]);
                info.ValidUpto                                         = LANRERIAConvert.ToDateTimeString(dr["ValidUpto"]);
                // Both lists are built as comma-terminated strings: rows carrying branches A and B
                // give "A,B,", trailing comma included. A row whose value is not a valid GUID,
                // such as a database null, adds nothing.
                String branchids                                       = string.Empty;
                String partyids                                        = string.Empty;

                foreach (DataRow row in dt.Tables[0].Rows)
                {
                    if(LANRERIAValidateData.IsValidGUID(row["BranchID"]))
                        branchids                                      = branchids + LANRERIAConvert.ToString(row["BranchID"]) + ",";

                    if(LANRERIAValidateData.IsValidGUID(row["PartyID"]))
                        partyids                                       = partyids + LANRERIAConvert.ToString(row["PartyID"]) + ",";
                }

                // BranchIDs is filled only for branch-wise masters and otherwise keeps its
                // default. PartyIDs is always assigned, even when it is the empty string.
                if (info.BranchWise)
                    info.BranchIDs                                     = branchids;

                info.PartyIDs                                          = partyids;

                // The detail query takes the master ID plus an empty string as its second
                // parameter. Here an empty result is not an error: RateDetail simply stays as the
                // info class created it.
                DataSet rd                                             = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstRateDetailParty, ed.db_name, new Object[] { ID, string.Empty }, false, out errStr, true);

                if (!string.IsNullOrWhiteSpace(errStr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errStr));

                if(!LANRERIAValidateData.IsNotValidDataSet(rd))
                {
                    foreach (DataRow od in rd.Tables[0].Rows)
                    {
                        LANRERIAWebBPBillingChargesDetailInfo des           = new LANRERIAWebBPBillingChargesDetailInfo();
                        // Party and SubParty each receive an id and display name through SetValue,
                        // and PartyCode is copied next to them.
                        des.Party.SetValue(LANRERIAConvert.ToString(od["PartyID"]),
                                           LANRERIAConvert.ToString(od["PartyName"]));
                        des.PartyCode                                  = LANRERIAConvert.ToString(od["PartyCode"]);
                        des.SubParty.SetValue(LANRERIAConvert.ToString(od["SubPartyID"]),
                                                           LANRERIAConvert.ToString(od["SubPartyName"]));
                        des.MiscRate                                   = LANRERIAConvert.ToDouble(od["MiscRate"]);
                        des.MarginalRate                               = LANRERIAConvert.ToDouble(od["MarginalRate"]);
                        des.Misc1                                      = LANRERIAConvert.ToDouble(od["Misc1"]);
                        des.Misc2                                      = LANRERIAConvert.ToDouble(od["Misc2"]);
                        des.Misc3                                      = LANRERIAConvert.ToDouble(od["Misc3"]);
                        des.Misc4                                      = LANRERIAConvert.ToDouble(od["Misc4"]);
                        des.Misc5                                      = LANRERIAConvert.ToDouble(od["Misc5"]);
                        des.Misc6                                      = LANRERIAConvert.ToDouble(od["Misc6"]);
                        des.Misc7                                      = LANRERIAConvert.ToDouble(od["Misc7"]);
                        des.Misc8                                      = LANRERIAConvert.ToDouble(od["Misc8"]);
                        des.Misc9                                      = LANRERIAConvert.ToDouble(od["Misc9"]);
                        des.Misc10                                     = LANRERIAConvert.ToDouble(od["Misc10"]);
                        // Column names and property names differ here: Disc1 and Disc2 feed
                        // Discount1 and Discount2, PromDisc1 feeds PromotionDiscount1 and
                        // PromDisc2 feeds CardDiscount. GetLatest_BPBillingChargesMaster uses the
                        // same pairs, so a rename on either side must be made in both places.
                        des.Discount1                                  = LANRERIAConvert.ToDouble(od["Disc1"]);
                        des.Discount2                                  = LANRERIAConvert.ToDouble(od["Disc2"]);
                        des.PromotionDiscount1                         = LANRERIAConvert.ToDouble(od["PromDisc1"]);
                        des.CardDiscount                               = LANRERIAConvert.ToDouble(od["PromDisc2"]);
                        des.TCS                                        = LANRERIAConvert.ToDouble(od["TCS"]);

                        info.RateDetail.Add(des);
                    }
                }

                // DisplayMasterCommon fills further common fields of info.CommonInfo using ed.
                // Because it runs after everything else is loaded, an error from it throws away
                // all of that work and returns Error.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(ed, info.CommonInfo, out errStr);
                if (!string.IsNullOrWhiteSpace(errStr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errStr));

                // The whole info object, header and details together, is serialised into
                // JsonDataTable. ReturnOK then turns retObj into the success result.
                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);

                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception e)
            {
                // Any exception, including a column missing from a DataRow, is returned as an
                // Error result whose text is the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }

        /// <summary>
        /// Lists the parties of the partner type that matches the requested rate master type,
        /// optionally one row per sub-party. Each entry is pre-filled with the rates stored in the
        /// newest rate master of that type whose ValidUpto is on or before the requested date, and
        /// parties with no stored rate keep the default values of the detail class.
        /// </summary>
        public LANRERIAServiceRetObject GetLatest_BPBillingChargesMaster(LANRERIAWebInputForLatestBPBillingChargesRate info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info"));

            String errStr = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {
                APIExtendedData ed                                     = APIExtendedData.GetExtendedData(retObj);
                if (ed == null)
                    return FWUtilityFunction.ReturnWithQuery(retObj);

                String sql                                             = string.Empty;
                // Defaults to DistributorsMaster, so any MasterType other than the four cases
                // below lists distributor partners.
                LANRERIAMenuMaster type                                     = LANRERIAMenuMaster.DistributorsMaster;

                // Translates the rate master kind into the partner master kind. For example,
                // BPBillingDoctorRateMaster becomes DoctorsMaster, so only doctor partners are
                // selected.
                switch (info.MasterType)
                {
                    case LANRERIAMenuMaster.BPBillingDistributorRateMaster:
                        type                                           = LANRERIAMenuMaster.DistributorsMaster;
                        break;
                    case LANRERIAMenuMaster.BPBillingDoctorRateMaster:
                        type                                           = LANRERIAMenuMaster.DoctorsMaster;
                        break;
                    case LANRERIAMenuMaster.BPBillingVendorRateMaster:
                        type                                           = LANRERIAMenuMaster.VendorsMaster;
                        break;
                    case LANRERIAMenuMaster.BPBillingCustomerRateMaster:
                        type                                           = LANRERIAMenuMaster.CustomersMaster;
                        break;
                }

                String pidsCondi                                       =  string.Empty;

                // A null or empty PartyIDs skips the party filter, so every party is listed.
                if (!string.IsNullOrEmpty(info.PartyIDs))
                {
                    List<String> pids                                  = new List<String>();
                    foreach (String pid in info.PartyIDs.Split(','))
                    {
                        Guid gid;
                        if (Guid.TryParse(pid.Trim().Trim('\''), out gid))
                            pids.Add("'" + gid + "'");
                    }

                    // When no entry parses, Guid.Empty is added so the IN list below is never
                    // empty and the SQL stays syntactically valid.
                    if (pids.Count == 0)
                        pids.Add("'" + Guid.Empty + "'");

                    // The normalised list is written back into info.PartyIDs, so the caller's
                    // object is changed as a side effect.
                    info.PartyIDs                                      = string.Join(",", pids);

                    pidsCondi                                          = pidsCondi + " And P.ID IN (" + info.PartyIDs + ") ";
                }

                // Without SubPartyWise the query gives one row per party with a null SubPartyID.
                // With it, the LEFT OUTER JOIN gives one row per sub-party, and a party that has
                // no sub-parties still appears once with null sub-party columns.
                if (!info.SubPartyWise)
                {
                    sql                                                = 
                        " Select P.ID as PartyID, P.Name as PartyName, P.Code as PartyCode, null as SubPartyID, '' as SubPartyName " +
                        " From MstBusinessPartner P " +
                        " Where P.MasterType = " + type.GetHashCode() + pidsCondi;
                }
                else
                {
                    sql                                                = 
                        " Select P.ID as PartyID, P.Name as PartyName, P.Code as PartyCode, SP.ID as SubPartyID, SP.Name as SubPartyName " +
                        " From MstBusinessPartner P " +
                        " LEFT OUTER JOIN MstBusinessPartnerSub SP ON SP.PartyID = P.ID " +
                        " Where P.MasterType = " + type.GetHashCode() + pidsCondi;
                }

                // GetMiscData runs the built SQL against ed.db_name. If no party matches, the
                // result is DataNotAvailable with an empty message rather than an error.
                DataSet ds                                             = FWDataFunctions.GetMiscData(sql, ed.db_name, out errStr, true);
                if (!string.IsNullOrWhiteSpace(errStr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errStr));

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotAvailable, ""));
                
                // The ValidUpto string is converted to a DateTime and formatted by
                // FWUtilityFunction.GetDate into the SQL text below.
                DateTime vudate                                        = LANRERIAConvert.ToDateTimeFromString(info.ValidUpto);

                // The subquery picks a single MstRate header: of those with this rate MasterType
                // and ValidUpto on or before the date, the one with the latest EffectiveFrom. All
                // of its detail rows are loaded, with no party filter, and matching to parties
                // happens in memory. When no header qualifies, the subquery gives NULL, the
                // equality matches no row, and tempds comes back empty.
                sql                                                    = 
                    " Select Det.*" +
                    " From MstRateDetail Det" +
                    " Where Det.MasterID = (Select Top 1 ID From MstRate Where MasterType = " + info.MasterType.GetHashCode() +
                    " And ValidUpto <= " + FWUtilityFunction.GetDate(vudate) + " Order By EffectiveFrom Desc) " ;

                DataSet tempds                                         = FWDataFunctions.GetMiscData(sql, ed.db_name, out errStr, true);

                if (!string.IsNullOrWhiteSpace(errStr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errStr));

                // When no stored rate master exists, every party is still returned, only without
                // any rates copied in.
                bool dataExist                                         = !LANRERIAValidateData.IsNotValidDataSet(tempds);

                List<LANRERIAWebBPBillingChargesDetailInfo> infolist        = new List<LANRERIAWebBPBillingChargesDetailInfo>();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    LANRERIAWebBPBillingChargesDetailInfo details           = new LANRERIAWebBPBillingChargesDetailInfo();
                    details.Party.SetValue(LANRERIAConvert.ToString(row["PartyID"]),LANRERIAConvert.ToString(row["PartyName"]));
                    details.SubParty.SetValue(LANRERIAConvert.ToString(row["SubPartyID"]), LANRERIAConvert.ToString(row["SubPartyName"]));
                    details.PartyCode                                  = LANRERIAConvert.ToString(row["PartyCode"]);

                    if (dataExist)
                    {
                        // DataTable.Select matches on PartyID and on SubPartyID. A stored null
                        // sub-party is mapped to Guid.Empty through ISNULL, so it can be compared
                        // with the sub-party id converted by ToGuid. Only the first match found is
                        // used.
                        DataRow[] existData                            = tempds.Tables[0].Select("PartyID = '" + details.Party.id + "' And ISNULL(SubPartyID, '" + Guid.Empty + "') = '" + LANRERIAConvert.ToGuid(details.SubParty.id) + "' ");

                        if (existData != null && existData.Length > 0)
                        {
                            // The copy uses the same column-to-property pairs as
                            // Display_BPBillingChargesMaster, including PromDisc2 feeding
                            // CardDiscount.
                            details.MiscRate                           = LANRERIAConvert.ToDouble(existData[0]["MiscRate"]);
                            details.MarginalRate                       = LANRERIAConvert.ToDouble(existData[0]["MarginalRate"]);
                            details.Misc1                              = LANRERIAConvert.ToDouble(existData[0]["Misc1"]);
                            details.Misc2                              = LANRERIAConvert.ToDouble(existData[0]["Misc2"]);
                            details.Misc3                              = LANRERIAConvert.ToDouble(existData[0]["Misc3"]);
                            details.Misc4                              = LANRERIAConvert.ToDouble(existData[0]["Misc4"]);
                            details.Misc5                              = LANRERIAConvert.ToDouble(existData[0]["Misc5"]);
                            details.Misc6                              = LANRERIAConvert.ToDouble(existData[0]["Misc6"]);
                            details.Misc7                              = LANRERIAConvert.ToDouble(existData[0]["Misc7"]);
                            details.Misc8                              = LANRERIAConvert.ToDouble(existData[0]["Misc8"]);
                            details.Misc9                              = LANRERIAConvert.ToDouble(existData[0]["Misc9"]);
                            details.Misc10                             = LANRERIAConvert.ToDouble(existData[0]["Misc10"]);
                            details.Discount1                          = LANRERIAConvert.ToDouble(existData[0]["Disc1"]);
                            details.Discount2                          = LANRERIAConvert.ToDouble(existData[0]["Disc2"]);
                            details.PromotionDiscount1                 = LANRERIAConvert.ToDouble(existData[0]["PromDisc1"]);
                            details.CardDiscount                       = LANRERIAConvert.ToDouble(existData[0]["PromDisc2"]);
                            details.TCS                                = LANRERIAConvert.ToDouble(existData[0]["TCS"]);
                        }
                    }

                    infolist.Add(details);
                }

                // The list keeps the order of the party query rows and is serialised as a JSON
                // array.
                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(infolist);

                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }
        #endregion BP Billing Charges Master

        #region Lock Period
        /// <summary>
        /// Checks only that the list is not null; an empty list is passed on as well. This method
        /// has no try/catch, so an exception from GetExtendedData or from
        /// FWDataFunctions.SaveUpdate_LockPeriod leaves the method instead of becoming an Error
        /// result.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_LockPeriod(List<LANRERIAWebLockPeriodInfo> info_list)
        {
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info_list"));

            LANRERIAServiceRetObject retObj                                 = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            APIExtendedData ed                                         = APIExtendedData.GetExtendedData(retObj);
            if (ed == null)
                return FWUtilityFunction.ReturnWithQuery(retObj);

            return FWUtilityFunction.ReturnWithQuery(FWDataFunctions.SaveUpdate_LockPeriod(ed, info_list));
        }

        /// <summary>
        /// Returns the locked date ranges for the caller's division. Unlike the other methods, the
        /// query runs against the database named by
        /// LANRERIAWebServerConfiguration.GetCompanyDBName(null), not ed.db_name, and
        /// ed.division_id is its only parameter.
        /// </summary>
        public LANRERIAServiceRetObject Display_LockPeriod()
        {
            String errStr = string.Empty;
            LANRERIAServiceRetObject retObj  = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {
                APIExtendedData ed                                   = APIExtendedData.GetExtendedData(retObj);
                if (ed == null)
                    return FWUtilityFunction.ReturnWithQuery(retObj);

                DataSet dt                                           = LANRERIAWebDataUtility.GetData(
                    FCADBQueries.LANRERIAGetQuerySubType.DisplayLockPeriod, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new Object[] { ed.division_id }, 
                    false, out errStr, true);

                if (!string.IsNullOrWhiteSpace(errStr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errStr));

                // With no lock period rows, the result is DataNotAvailable with an empty message.
                if (LANRERIAValidateData.IsNotValidDataSet(dt))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotAvailable, ""));

                List<LANRERIAWebLockPeriodInfo> info = new List<LANRERIAWebLockPeriodInfo>();
                foreach (DataRow dr in dt.Tables[0].Rows)
                {
                    LANRERIAWebLockPeriodInfo rinfo                       = new LANRERIAWebLockPeriodInfo();
                    // PeriodFrom and PeriodTo are returned as strings produced by
                    // ToDateTimeString, not as DateTime values.
                    rinfo.PeriodFrom                                 = LANRERIAConvert.ToDateTimeString(dr["PeriodFrom"]);
                    rinfo.PeriodTo                                   = LANRERIAConvert.ToDateTimeString(dr["PeriodTo"]);

                    info.Add(rinfo);
                }

                retObj.JsonDataTable                                 = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }
        #endregion

        #region Ledger Based Depreciation Rate Master
        /// <summary>
        /// Only info_list is null-checked. EffectiveFrom is passed to FWSaveDisplayMasterFunction
        /// unchecked, null included, and that function alone decides the outcome.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_LedgerBasedDepreciationRate(String EffectiveFrom, List<LANRERIAWebDepreciationRateDetailInfo> info_list)
        {
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info_list"));

            LANRERIAServiceRetObject retObj                             = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            APIExtendedData ed                                     = APIExtendedData.GetExtendedData(retObj);
            if (ed == null)
                return FWUtilityFunction.ReturnWithQuery(retObj);

            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_LedgerBasedDepreciationRate(ed, EffectiveFrom, info_list));
        }

        /// <summary>
        /// Reads the depreciation rates of every ledger returned for the given EffectiveFrom
        /// string. Each row gives a ledger id and name plus four rates, and the list is returned as
        /// JSON.
        /// </summary>
        public LANRERIAServiceRetObject Display_LedgerBasedDepreciationRate(String EffectiveFrom)
        {
            if (EffectiveFrom == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "EffectiveFrom"));

            String errStr = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {
                APIExtendedData ed = APIExtendedData.GetExtendedData(retObj);
                if (ed == null)
                    return FWUtilityFunction.ReturnWithQuery(retObj);

                DataSet dt = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstDepreciationRateNew, ed.db_name, new Object[] { EffectiveFrom }, false, out errStr, true);

                if (!string.IsNullOrWhiteSpace(errStr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errStr));

                if (LANRERIAValidateData.IsNotValidDataSet(dt))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist"));

                List<LANRERIAWebDepreciationRateDetailInfo> list = new List<LANRERIAWebDepreciationRateDetailInfo>();
                foreach (DataRow dr in dt.Tables[0].Rows)
                {
                    LANRERIAWebDepreciationRateDetailInfo info = new LANRERIAWebDepreciationRateDetailInfo();
                    // The GL reference takes the row's ID and Name, so each entry identifies the
                    // ledger it belongs to.
                    info.GL.SetValue(LANRERIAConvert.ToString(dr["ID"]), LANRERIAConvert.ToString(dr["Name"]));
                    // The mapping is IncTaxSLM_Rate to IT_SLM, IncTaxWDM_Rate to IT_WDM,
                    // ComActSLM_Rate to CA_SLM and ComActWDM_Rate to CA_WDM. Changing a column
                    // name means changing the matching line here.
                    info.IT_SLM = LANRERIAConvert.ToDouble(dr["IncTaxSLM_Rate"]);
                    info.IT_WDM = LANRERIAConvert.ToDouble(dr["IncTaxWDM_Rate"]);
                    info.CA_SLM = LANRERIAConvert.ToDouble(dr["ComActSLM_Rate"]);
                    info.CA_WDM = LANRERIAConvert.ToDouble(dr["ComActWDM_Rate"]);
                    list.Add(info);
                }

                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(list);

                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }
        #endregion Ledger Based Depreciation Rate Master

        #region CashDiscountMaster
        /// <summary>
        /// After the null check and the ed lookup, the save is handed entirely to
        /// FWSaveDisplayMasterFunction, and its result is returned through ReturnWithQuery.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_CashDiscountMaster(LANRERIAWebCashDiscountMasterInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info"));

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            APIExtendedData ed = APIExtendedData.GetExtendedData(retObj);
            if (ed == null)
                return FWUtilityFunction.ReturnWithQuery(retObj);

            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_CashDiscountMaster(ed, info));
        }

        /// <summary>
        /// Loads a cash discount master by ID. Name, Code and DiscountOn come from the first row,
        /// and every row adds one slab of UptoDays and DiscountPer. For example, rows (15, 2.0) and
        /// (30, 1.0) give two Detail entries in query order. CommonInfo.ID is not filled here,
        /// unlike the billing-charges display.
        /// </summary>
        public LANRERIAServiceRetObject Display_CashDiscountMaster(String ID)
        {
            if (ID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "ID"));

            String errStr = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {
                APIExtendedData ed = APIExtendedData.GetExtendedData(retObj);
                if (ed == null)
                    return FWUtilityFunction.ReturnWithQuery(retObj);

                DataSet dt = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstCashDiscount, ed.db_name, new Object[] { ID }, false, out errStr, true);

                if (!string.IsNullOrWhiteSpace(errStr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errStr));

                if (LANRERIAValidateData.IsNotValidDataSet(dt))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist"));

                LANRERIAWebCashDiscountMasterInfo info = new LANRERIAWebCashDiscountMasterInfo();

                DataRow dr = dt.Tables[0].Rows[0];
                info.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                info.Code = LANRERIAConvert.ToString(dr["Code"]);
                // DiscountOn is stored as an integer column and cast to the LANRERIACashDiscountOn
                // enum.
                info.DiscountOn = (LANRERIACashDiscountOn)LANRERIAConvert.ToInt32(dr["DiscountOn"]);

                foreach (DataRow row in dt.Tables[0].Rows)
                {
                    LANRERIAWebCashDiscountDetail detail1 = new LANRERIAWebCashDiscountDetail();

                    detail1.UptoDays = LANRERIAConvert.ToInt32(row["UptoDays"]);
                    detail1.DiscountPercentage = LANRERIAConvert.ToDouble(row["DiscountPer"]);

                    info.Detail.Add(detail1);
                }

                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);

                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }
        #endregion

        #region Currency Conversion Master Rate
        /// <summary>
        /// Only info_list is null-checked. EffectiveFrom and CurrencyID are passed on unchecked to
        /// FWSaveDisplayMasterFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_CurrencyConversionRate(String EffectiveFrom, String CurrencyID, List<LANRERIAWebCurrencyConversionRateInfo> info_list)
        {
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info_list"));

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            APIExtendedData ed = APIExtendedData.GetExtendedData(retObj);
            if (ed == null)
                return FWUtilityFunction.ReturnWithQuery(retObj);

            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_CurrencyConversionRate(ed, EffectiveFrom, CurrencyID, info_list));
        }

        /// <summary>
        /// Returns the conversion rate of each currency for a base CurrencyID and EffectiveFrom
        /// string. Both are required, and a null in either is reported as InvalidInput naming that
        /// parameter.
        /// </summary>
        public LANRERIAServiceRetObject Display_CurrencyConversionRate(String EffectiveFrom, String CurrencyID)
        {
            if (EffectiveFrom == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "EffectiveFrom"));

            if (CurrencyID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "CurrencyID"));

            String errStr = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {
                APIExtendedData ed = APIExtendedData.GetExtendedData(retObj);
                if (ed == null)
                    return FWUtilityFunction.ReturnWithQuery(retObj);

                // The query parameters are passed as CurrencyID first and EffectiveFrom second,
                // the reverse of the method signature. This order must match what
                // DisplayMstCurrencyRateMasterNew expects.
                DataSet dt = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstCurrencyRateMasterNew, ed.db_name, new Object[] { CurrencyID, EffectiveFrom }, false, out errStr, true);

                if (!string.IsNullOrWhiteSpace(errStr))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errStr));

                if (LANRERIAValidateData.IsNotValidDataSet(dt))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist"));

                List<LANRERIAWebCurrencyConversionRateInfo> info = new List<LANRERIAWebCurrencyConversionRateInfo>();
                foreach (DataRow dr in dt.Tables[0].Rows)
                {
                    LANRERIAWebCurrencyConversionRateInfo detail1 = new LANRERIAWebCurrencyConversionRateInfo();

                    // Each row becomes one entry: the currency's id and name through SetValue,
                    // plus its Rate as a double.
                    detail1.Currency.SetValue(LANRERIAConvert.ToString(dr["ID"]), LANRERIAConvert.ToString(dr["Name"]));
                    detail1.Rate = LANRERIAConvert.ToDouble(dr["Rate"]);

                    info.Add(detail1);
                }

                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);

                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, e.Message));
            }
        }
        #endregion Currency Conversion Master Rate

        #region Ledger Master
        /// <summary>
        /// After the null check and the ed lookup, the ledger is saved by
        /// FWSaveDisplayMasterFunction.SaveUpdate_Ledger, whose result object is returned through
        /// ReturnWithQuery.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_Ledger(LANRERIAWebLedgerMasterInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + "info"));

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            APIExtendedData ed = APIExtendedData.GetExtendedData(retObj);
            if (ed == null)
                return FWUtilityFunction.ReturnWithQuery(retObj);

            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_Ledger(ed, info));
        }
        #endregion 
    }
}
