/*
 * Turns request objects from the business-vertical service into lists of parameterised write steps
 * and hands each list to one save call. Almost every save follows the same path: reject a null
 * body, fill omitted members with FillDefaults, validate, fix the record's ID with
 * NewOrExistingID, queue delete steps for the rows being replaced ahead of the insert steps, and
 * submit through SetData, SaveVoucher or SaveMaster, with WithID putting the ID into the reply.
 * The influencer methods instead build their context from request headers in
 * SetAPIDataForZennorexMassion and write to the Masion database. Most detail rows get a fresh GUID
 * and a running sequence number that fixes their order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.Web;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;

namespace SyreZa
{
    /// <summary>
    /// The business-vertical logic behind FWBusinessVerticleService: the Masion influencer app, the garment documents and
    /// masters, the mobile-phone production setup and the project setup. Each save checks its input, builds its rows
    /// (FCADBQueries.BusinessVertical) and writes them in one transaction.
    /// </summary>
    internal static partial class FWBusinessVerticleFunction
    {
        #region Helpers
        /// <summary>
        /// Shorthand for every query parameter below. The order of the P(...) calls must match the
        /// query's placeholders, as InfluencerParameters lists for its query, so adding or moving
        /// one shifts every later value.
        /// </summary>
        private static QueryParamML P(ParamTypeML type, object value)
        {
            return new QueryParamML(type, value);
        }

        /// <summary>The record's ID, or a new one when the record has none yet (a new record).</summary>
        private static string NewOrExistingID(string id, out bool new_mode)
        {
            // New mode depends only on whether the converted id passes IsValidGUID. Text that
            // converts to no valid GUID starts a new record rather than failing the save.
            new_mode = !LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(id));
            // An existing ID comes back as the parsed GUID's standard text, not the caller's
            // string. The header, the detail rows and the ID that WithID returns therefore all
            // carry the same form.
            return new_mode ? Guid.NewGuid().ToString() : LANRERIAConvert.ToGuid(id).ToString();
        }

        private static LANRERIAServiceRetObject Invalid(string what)
        {
            // Most rejections in this class come through here, so the message reads "InvalidInput:
            // " followed by what, for example "InvalidInput: StyleID".
            return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: " + what);
        }

        /// <summary>A saved record's ID goes back to the caller, which displays it by that ID.</summary>
        private static LANRERIAServiceRetObject WithID(LANRERIAServiceRetObject ret, string id)
        {
            // Only a NoError result gets the ID in JsonDataTable. A failed save keeps whatever the
            // save call put there, and a null result passes through unchanged.
            if (ret != null && ret.ReturnCode == LANRERIAServiceError.NoError) { ret.JsonDataTable = id; }
            return ret;
        }

        /// <summary>
        /// Gives each member a request body left out the default its class declares: the DataContract deserializer makes
        /// the body's objects without running their field initializers, so an omitted IDName, list or text would be null.
        /// </summary>
        private static void FillDefaults(object value)
        {
            // Guards null list items and a null top-level argument. A null field never reaches
            // this point, because its parent fills it from the defaults object below.
            if (value == null) { return; }
            // A list is walked item by item rather than by its own fields. Each request line gets
            // its defaults filled, while the list object itself is left as it is.
            if (value is System.Collections.IList list)
            {
                foreach (object item in list) { FillDefaults(item); }
                return;
            }
            Type type = value.GetType();
            // Only DataContract types are filled. Strings and other non-contract values end the
            // recursion here, so a present text member is never changed.
            if (!Attribute.IsDefined(type, typeof(DataContractAttribute))) { return; }
            // The defaults instance is built lazily, at most once per object, and only when a null
            // reference field turns up. An object with all members present costs no construction.
            object defaults = null;
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                // Value-type fields cannot be null, so they keep what the body gave, including a
                // zero where the body left the member out.
                if (field.FieldType.IsValueType) { continue; }
                object current = field.GetValue(value);
                if (current != null)
                {
                    // A present member is filled in turn, so nested objects and list items deeper
                    // in the body also get their defaults.
                    FillDefaults(current);
                    continue;
                }
                if (defaults == null)
                {
                    ConstructorInfo constructor = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
                    // With no parameterless constructor there is nothing to copy from, so the
                    // remaining fields of this object are left as they are. Fields already handled
                    // earlier in the loop keep their filled values.
                    if (constructor == null) { return; }
                    defaults = constructor.Invoke(null);
                }
                // The null field takes the value a fresh instance holds for it: a new IDName, list
                // or initial text when the class declares one, or null again when it declares
                // none.
                field.SetValue(value, field.GetValue(defaults));
            }
        }

        private static LANRERIAServiceRetObject Failed(string message)
        {
            // Errors built here carry the Error code and pass through
            // FWUtilityFunction.ReturnWithQuery rather than going straight back to the caller.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, message));
        }
        #endregion

        #region Masion influencer app
        /// <summary>
        /// The influencer app signs in no ERP user: its requests carry the brand (apikey: one of the Masion brands), the
        /// company serving the brand (company_id) and the kind of app user (user_type: LANRERIAMasionUserType). The company's
        /// data database comes from the company list.
        /// </summary>
        internal static APIExtendedData SetAPIDataForZennorexMassion(out string err)
        {
            err = string.Empty;
            // Outside a web operation there is no current context. The empty collection then finds
            // no header, so the call ends at the apikey check.
            WebHeaderCollection headers = WebOperationContext.Current != null ? WebOperationContext.Current.IncomingRequest.Headers : new WebHeaderCollection();

            string api_key = LANRERIAConvert.ToString(headers["apikey"]);
            // The apikey is itself the brand GUID, and only the three Masion brand constants pass.
            // apiData.api_key later holds this GUID, which InfluencerParameters stores as the
            // influencer's BrandID.
            Guid brand = LANRERIAConvert.ToGuid(api_key);
            if (brand == Guid.Empty || (brand != LANRERIAGuidConstants.Masion_BigcemBrandID && brand != LANRERIAGuidConstants.Masion_ConcreteBrandID && brand != LANRERIAGuidConstants.Masion_HBMBrandID))
            {
                err = "InvalidHeader - apikey";
                return null;
            }

            Guid company_id = LANRERIAConvert.ToGuid(headers["company_id"]);
            // A missing or unreadable company_id fails before any query, with the same message an
            // unknown company gets below.
            if (company_id == Guid.Empty)
            {
                err = "InvalidHeader - company_id";
                return null;
            }

            // The company is looked up in the company database by company_id and the user_id
            // header. A query error is passed back as err, while an empty result is reported as a
            // bad company_id.
            DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectCompanyDetailforCompany, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { company_id, LANRERIAConvert.ToGuid(headers["user_id"]) }, false, out err, true);
            if (!string.IsNullOrWhiteSpace(err))
            {
                return null;
            }
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                err = "InvalidHeader - company_id";
                return null;
            }

            APIExtendedData apiData = new APIExtendedData();
            apiData.company_id = company_id.ToString();
            // Only the first row is read, and its DBName becomes apiData.db_name.
            apiData.db_name = LANRERIAConvert.ToString(ds.Tables[0].Rows[0]["DBName"]);
            apiData.api_key = brand.ToString();
            // user_id, division_id and user_type come straight from the headers. user_type is read
            // as an integer and cast to LANRERIAMasionUserType.
            apiData.user_id = LANRERIAConvert.ToString(headers["user_id"]);
            apiData.division_id = LANRERIAConvert.ToString(headers["division_id"]);
            apiData.masion_user_type = (LANRERIAMasionUserType)LANRERIAConvert.ToInt32(headers["user_type"]);
            // The financial year runs from April to March. From January to March it began the
            // previous April and ends this March; from April on it began this April and ends next
            // March.
            apiData.fin_start_date = LANRERIAConvert.ToDateTimeString(new DateTime(DateTime.Now.Month < 4 ? DateTime.Now.Year - 1 : DateTime.Now.Year, 4, 1));
            apiData.fin_end_date = LANRERIAConvert.ToDateTimeString(new DateTime(DateTime.Now.Month < 4 ? DateTime.Now.Year : DateTime.Now.Year + 1, 3, 31));
            return apiData;
        }

        /// <summary>Registers a new influencer (pending approval) under the brand of the request.</summary>
        internal static LANRERIAServiceRetObject Create_Influencer(Influencer_Info info)
        {
            // The body is checked for null before FillDefaults and before the headers, so a
            // missing body reports InvalidInput rather than a header error.
            if (info == null) { return Invalid("Info"); }
            FillDefaults(info);
            string err;
            APIExtendedData apiData = SetAPIDataForZennorexMassion(out err);
            // Header failures come back with the NONE code and the message from
            // SetAPIDataForZennorexMassion, such as "InvalidHeader - apikey", and nothing is
            // saved.
            if (!string.IsNullOrWhiteSpace(err)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, err); }
            // Name is read through info.Influencer, which FillDefaults has already given its
            // declared default if the body left it out.
            if (string.IsNullOrWhiteSpace(info.Influencer.name)) { return Invalid("Name"); }
            if (!LANRERIAValidateData.IsValidMobileNo(info.MobileNo)) { return Invalid("Invalid Mobile No"); }

            // A mobile number registers one influencer: Inf_Influencer_Master keeps MobileNo unique.
            info.Influencer.id = Guid.NewGuid().ToString();
            // Every registration gets a new influencer ID, even when the body carried one. The
            // insert runs against the Masion database with the positional list from
            // InfluencerParameters.
            LANRERIAServiceRetObject ret = LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.Masion, LANRERIASetQuerySubType.SaveUpdateInfluencerMaster, InfluencerParameters(apiData, info)));
            if (ret.ReturnCode == LANRERIAServiceError.Success)
            {
                // On Success the caller gets the influencer's id and name back as JSON. The id is
                // the one created just above.
                ret.JsonDataTable = LANRERIAConvert.ClassToJson(info.Influencer);
            }
            return ret;
        }

        /// <summary>Updates an influencer's profile; the mobile number stays unique among influencers (Inf_Influencer_Master).</summary>
        internal static LANRERIAServiceRetObject SaveUpdate_Influencer(APIExtendedData apiData, Influencer_Info info)
        {
            // Unlike registration, an update reads no request headers: apiData comes from the
            // caller, and the influencer must already have a valid ID.
            if (info == null) { return Invalid("Info"); }
            FillDefaults(info);
            if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(info.Influencer.id))) { return Invalid("Invalid Influencer ID"); }
            if (!LANRERIAValidateData.IsValidMobileNo(info.MobileNo)) { return Invalid("Invalid Mobile No"); }

            // The same positional list as registration is sent, so the update query also receives
            // the brand, the Pending status and the current time as {20} to {22}.
            return LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.Masion, LANRERIASetQuerySubType.UpdateInfluencerProfile, InfluencerParameters(apiData, info)));
        }

        /// <summary>
        /// {0} ID, {1} Name, {2} MobileNo, {3} EmailID, {4}-{6} Address1-3, {7} CityID, {8} StateID, {9} CountryID,
        /// {10} TerritoryID, {11} BankName, {12} BankBranchName, {13} BankAccNumber, {14} BankIFSC, {15} TypeOfAccount,
        /// {16} BankAccHolderName, {17} Remarks, {18} AdharCardNo, {19} PanCardNo, {20} BrandID, {21} Approve_Status,
        /// {22} CreatedOn; attachments as binary (@bin0 Adhar, @bin1 cheque, @bin2 PAN, @bin3 profile).
        /// </summary>
        private static QueryParamML[] InfluencerParameters(APIExtendedData apiData, Influencer_Info info)
        {
            // Attachments are decoded here, so the stored values are raw bytes, and a blank or
            // undecodable attachment goes in as null. City, State, Country and Territory are read
            // through .id, which needs them present or filled by FillDefaults.
            return new QueryParamML[] {
                P(ParamTypeML.Guid, info.Influencer.id), P(ParamTypeML.String, info.Influencer.name), P(ParamTypeML.String, info.MobileNo),
                P(ParamTypeML.String, info.Email), P(ParamTypeML.String, info.Address1), P(ParamTypeML.String, info.Address2),
                P(ParamTypeML.String, info.Address3), P(ParamTypeML.Guid, info.City.id), P(ParamTypeML.Guid, info.State.id),
                P(ParamTypeML.Guid, info.Country.id), P(ParamTypeML.Guid, info.Territory.id), P(ParamTypeML.String, info.BankName),
                P(ParamTypeML.String, info.BankBranchName), P(ParamTypeML.String, info.BankAccNumber), P(ParamTypeML.String, info.BankIFSC),
                P(ParamTypeML.String, info.BankAcc_Type), P(ParamTypeML.String, info.BankAccHolderName), P(ParamTypeML.String, info.Remarks),
                P(ParamTypeML.String, info.AdharCardNo), P(ParamTypeML.String, info.PanCardNo), P(ParamTypeML.Guid, apiData.api_key),
                P(ParamTypeML.Integer, (int)LANRERIAInfluencerStatus.Pending), P(ParamTypeML.DateTime, DateTime.Now),
                P(ParamTypeML.Binary, FromBase64(info.AdharCardAttachment)), P(ParamTypeML.Binary, FromBase64(info.CancelledChequeAttachment)),
                P(ParamTypeML.Binary, FromBase64(info.PanCardAttachment)), P(ParamTypeML.Binary, FromBase64(info.ProfileAttachment)),
            };
        }

        private static byte[] FromBase64(string value)
        {
            // A blank value means no attachment and gives null without any attempt to decode.
            if (string.IsNullOrWhiteSpace(value)) { return null; }
            // Malformed text throws FormatException and is stored as null instead of failing the
            // save. For example, "abc" fails because its length is not a multiple of four.
            try { return Convert.FromBase64String(value); }
            catch (FormatException) { return null; }
        }

        /// <summary>
        /// Records a purchase an influencer made from a stockist (pending the stockist's approval). The points it earns follow
        /// the influencer's territory scheme (inf_scheme) in force on the purchase date: Rate points for every Qty bought;
        /// SaveInfluencerPurchase works them out for a purchase row.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveInfluencer_Purchase(Influencer_Purchase info)
        {
            if (info == null) { return Invalid("Info"); }
            FillDefaults(info);
            string err;
            APIExtendedData apiData = SetAPIDataForZennorexMassion(out err);
            if (!string.IsNullOrWhiteSpace(err)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE, err); }
            // For the influencer, stockist and item, only the GUID form of the id is checked here.
            if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(info.Influencer.id))) { return Invalid("Influencer"); }
            if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(info.Stockist.id))) { return Invalid("Stockist"); }
            if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(info.Item.id))) { return Invalid("Item"); }
            // A quantity of 0 or less is rejected before anything is written.
            if (info.Qty <= 0) { return Invalid("Qty"); }

            DateTime pur_date = LANRERIAConvert.ToDateTimeFromString(info.Pur_Date);
            // When the date text converts to DBMinimumDate, the purchase is dated today with no
            // time part.
            if (pur_date == LANRERIAConvert.DBMinimumDate) { pur_date = DateTime.Now.Date; }

            // The fresh ID is set on info itself, so the JSON returned on Success carries it.
            info.ID = Guid.NewGuid().ToString();
            // In order: ID, influencer, purchase date, item, stockist, quantity, a 0 number, the
            // PURCHASE transaction type, Pending status and a null GUID.
            LANRERIAServiceRetObject ret = LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.Masion, LANRERIASetQuerySubType.SaveInfluencerPurchase,
                P(ParamTypeML.Guid, info.ID), P(ParamTypeML.Guid, info.Influencer.id), P(ParamTypeML.DateTime, pur_date),
                P(ParamTypeML.Guid, info.Item.id), P(ParamTypeML.Guid, info.Stockist.id), P(ParamTypeML.Number, info.Qty),
                P(ParamTypeML.Number, 0), P(ParamTypeML.Integer, (int)LANRERIAInfluencerPurchaseTran_Type.PURCHASE),
                P(ParamTypeML.Integer, (int)LANRERIAInfluencerStatus.Pending), P(ParamTypeML.Guid, null)));
            if (ret.ReturnCode == LANRERIAServiceError.Success)
            {
                ret.JsonDataTable = LANRERIAConvert.ClassToJson(info);
            }
            return ret;
        }
        #endregion

        #region Garment quality documents
        internal static LANRERIAServiceRetObject SaveUpdate_FabricInspection(APIExtendedData apiData, LANRERIAWebFabricInspection info)
        {
            // A null body is rejected before FillDefaults, which would otherwise return without
            // doing anything and leave the validation below to read a null object.
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            // Validation runs after FillDefaults, so it sees declared defaults. It also runs
            // before the ID is fixed, so a new document still carries its incoming ID at that
            // point.
            LANRERIAServiceRetObject ret = LANRERIAWebDocumentValidation.ValidateFabricInspection(apiData, info);
            if (ret.ReturnCode != LANRERIAServiceError.NoError) { return ret; }

            bool new_mode;
            // SaveVoucher receives only the document's CommonInfo, so the ID, NewMode and VType it
            // works with are the ones set here.
            info.CommonInfo.ID = NewOrExistingID(info.CommonInfo.ID, out new_mode);
            info.CommonInfo.NewMode = new_mode;
            info.CommonInfo.VType = LANRERIAMenuMaster.Fabric_Inspection;
            // Fabric and shade ids can hold two GUIDs joined by '|': "A|B" gives fabric[0] = A and
            // fabric[1] = B. A null id splits into [""], so fabric[0] is empty text and the
            // second-part parameters get null. Only the shade's second part is sent.
            string[] fabric = (info.Fabric.id ?? string.Empty).Split('|');
            string[] shade = (info.Shade.id ?? string.Empty).Split('|');

            List<SetDataInfo> lst = new List<SetDataInfo>();
            // The delete by document ID is queued before any insert. Saving an existing document
            // therefore replaces its detail lines instead of adding to them, and for a new
            // document the delete finds nothing.
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteEtFabricInspectionSecondary, P(ParamTypeML.Guid, info.CommonInfo.ID)));
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveGarEtFabricInspection,
                P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.Guid, info.CommonInfo.Division.id), P(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                P(ParamTypeML.DateTime, info.CommonInfo.VDate), P(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                P(ParamTypeML.String, info.CommonInfo.VNo.Prefix), P(ParamTypeML.Integer, LANRERIAConvert.ToInt32(info.CommonInfo.VNo.Num)), P(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                P(ParamTypeML.Guid, info.Godown.id), P(ParamTypeML.Guid, info.Party.id), P(ParamTypeML.Guid, info.Style.id),
                P(ParamTypeML.Guid, fabric[0]), P(ParamTypeML.Guid, shade.Length > 1 ? shade[1] : null), P(ParamTypeML.Guid, fabric.Length > 1 ? fabric[1] : null),
                P(ParamTypeML.String, info.LotNo), P(ParamTypeML.Integer, info.TotalRoll), P(ParamTypeML.Integer, info.InspectedRoll),
                P(ParamTypeML.Number, info.TotalQty), P(ParamTypeML.Number, info.InspectedQty), P(ParamTypeML.Number, info.ReqWidth),
                P(ParamTypeML.Number, info.ReqGSM), P(ParamTypeML.Number, info.ReqInch), P(ParamTypeML.Number, info.YarnFabAvg),
                P(ParamTypeML.String, info.CommonInfo.Narration), P(ParamTypeML.Integer, (int)info.CommonInfo.VoucherStatusInfo.ApprovalStatus)));
            // One counter numbers every detail row of the document, across rolls and their defect
            // lines. Two rolls with 2 and 0 defect lines give sequences 1, 2 and 3, the last being
            // the empty line.
            int sequence = 0;
            foreach (LANRERIAWebFabricInspectionDetail roll in info.Detail)
            {
                // A roll without defect lines is kept with one empty line, as the display reads one row per line.
                List<LANRERIAWebFabricInspectionSubDetail> defects = roll.DefectList.Count > 0 ? roll.DefectList : new List<LANRERIAWebFabricInspectionSubDetail> { new LANRERIAWebFabricInspectionSubDetail() };
                foreach (LANRERIAWebFabricInspectionSubDetail d in defects)
                {
                    // Each row has a fresh GUID and repeats its roll's measurements and status
                    // next to one defect line's counts.
                    lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveGarEtFabricInspectionDetail,
                        P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.Integer, ++sequence),
                        P(ParamTypeML.Integer, roll.RollNo), P(ParamTypeML.Number, roll.GSM), P(ParamTypeML.Number, roll.Width),
                        P(ParamTypeML.Number, roll.Weight), P(ParamTypeML.Number, roll.Yards), P(ParamTypeML.Integer, roll.TotalPoints),
                        P(ParamTypeML.Number, roll.PointsPer100Yard), P(ParamTypeML.Integer, (int)roll.Status),
                        P(ParamTypeML.DateTime, roll.RelaxtionStart), P(ParamTypeML.DateTime, roll.RelaxtionEnd),
                        P(ParamTypeML.Integer, d.TotalDefects), P(ParamTypeML.Integer, d.Dimension), P(ParamTypeML.Integer, d.Hole),
                        P(ParamTypeML.Integer, d.FabricCut), P(ParamTypeML.Integer, d.Patta), P(ParamTypeML.Integer, d.NeedleLine),
                        P(ParamTypeML.Integer, d.Fly), P(ParamTypeML.Integer, d.ColorStain), P(ParamTypeML.Integer, d.OilStain),
                        P(ParamTypeML.Integer, d.Patch), P(ParamTypeML.Integer, d.DryMarks), P(ParamTypeML.Integer, d.Bowing),
                        P(ParamTypeML.Integer, d.Other), P(ParamTypeML.String, d.Remark)));
                }
            }
            // The ID goes back only when SaveVoucher returns NoError. The authorization input
            // comes from the document itself.
            return WithID(LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo(), lst), info.CommonInfo.ID);
        }

        internal static LANRERIAServiceRetObject SaveUpdate_AccessoriesInspection(APIExtendedData apiData, LANRERIAWebAccessoriesInspection info)
        {
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            LANRERIAServiceRetObject ret = LANRERIAWebDocumentValidation.ValidateAccessoriesInspection(apiData, info);
            if (ret.ReturnCode != LANRERIAServiceError.NoError) { return ret; }

            bool new_mode;
            // NewMode and VType on CommonInfo are what SaveVoucher receives for this document.
            info.CommonInfo.ID = NewOrExistingID(info.CommonInfo.ID, out new_mode);
            info.CommonInfo.NewMode = new_mode;
            info.CommonInfo.VType = LANRERIAMenuMaster.Accessories_Inspection;

            List<SetDataInfo> lst = new List<SetDataInfo>();
            // The delete by document ID comes first, so rewritten lines replace the document's old
            // rows.
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteEtAccessoriesInspectionSecondary, P(ParamTypeML.Guid, info.CommonInfo.ID)));
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveGarEtAccessoriesInspection,
                P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.Guid, info.CommonInfo.Division.id), P(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                P(ParamTypeML.DateTime, info.CommonInfo.VDate), P(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                P(ParamTypeML.String, info.CommonInfo.VNo.Prefix), P(ParamTypeML.Integer, LANRERIAConvert.ToInt32(info.CommonInfo.VNo.Num)), P(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                P(ParamTypeML.Guid, info.Document.id), P(ParamTypeML.Guid, info.Party.id), P(ParamTypeML.Guid, info.SubParty.id),
                P(ParamTypeML.String, info.GateEntryNo), P(ParamTypeML.Integer, (int)info.CommonInfo.VoucherStatusInfo.ApprovalStatus)));
            // The sequence numbers only the item lines. Size rows are tied to their line through
            // detail_id instead.
            int sequence = 0;
            foreach (LANRERIAWebAccessoriesInspectionDetail detail in info.Detail)
            {
                // detail_id is made before the line is queued, so that the line's size rows can
                // point to it.
                Guid detail_id = Guid.NewGuid();
                lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveGarEtAccessoriesInspectionDetail,
                    P(ParamTypeML.Guid, detail_id), P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.Integer, ++sequence),
                    P(ParamTypeML.Guid, detail.Item.id), P(ParamTypeML.Guid, detail.SubItem.id), P(ParamTypeML.Guid, detail.Style.id),
                    P(ParamTypeML.Number, detail.RecQty), P(ParamTypeML.String, detail.Remark)));
                // A line whose SizeDetail is null or empty adds no size rows.
                foreach (LANRERIAWebAccessoriesInspectionDetailSizeInfo size in detail.SizeDetail ?? new List<LANRERIAWebAccessoriesInspectionDetailSizeInfo>())
                {
                    lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveGarEtAccessoriesInspectionSizeDetail,
                        P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.Guid, detail_id),
                        P(ParamTypeML.Guid, size.Size.id), P(ParamTypeML.Number, size.InspectedQty), P(ParamTypeML.Number, size.SampleInspected),
                        P(ParamTypeML.Number, size.DefectFound), P(ParamTypeML.Integer, (int)size.Quality)));
                }
            }
            return WithID(LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo(), lst), info.CommonInfo.ID);
        }

        internal static LANRERIAServiceRetObject SaveUpdate_FabricShrinkage(APIExtendedData apiData, LANRERIAWebFabricShrinkage info)
        {
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            LANRERIAServiceRetObject ret = LANRERIAWebDocumentValidation.ValidateFabricShrinkage(apiData, info);
            if (ret.ReturnCode != LANRERIAServiceError.NoError) { return ret; }

            bool new_mode;
            info.CommonInfo.ID = NewOrExistingID(info.CommonInfo.ID, out new_mode);
            info.CommonInfo.NewMode = new_mode;
            info.CommonInfo.VType = LANRERIAMenuMaster.Fabric_Shrinkage;
            // The same '|' split as the fabric inspection: fabric[0] is sent first, then the
            // shade's second part and the fabric's second part, each as null when absent.
            string[] fabric = (info.Fabric.id ?? string.Empty).Split('|');
            string[] shade = (info.Shade.id ?? string.Empty).Split('|');

            List<SetDataInfo> lst = new List<SetDataInfo>();
            // Keyed only by the document ID, the delete runs before the header and detail inserts,
            // so the old detail rows go before the new ones are written.
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteGarFabricShrinkageDetail, P(ParamTypeML.Guid, info.CommonInfo.ID)));
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveGarEtFabricShrinkage,
                P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.Guid, info.CommonInfo.Division.id), P(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                P(ParamTypeML.DateTime, info.CommonInfo.VDate), P(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                P(ParamTypeML.String, info.CommonInfo.VNo.Prefix), P(ParamTypeML.Integer, LANRERIAConvert.ToInt32(info.CommonInfo.VNo.Num)), P(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                P(ParamTypeML.Guid, info.Godown.id), P(ParamTypeML.Guid, info.Party.id), P(ParamTypeML.Guid, info.Style.id),
                P(ParamTypeML.Guid, fabric[0]), P(ParamTypeML.Guid, shade.Length > 1 ? shade[1] : null), P(ParamTypeML.Guid, fabric.Length > 1 ? fabric[1] : null),
                P(ParamTypeML.String, info.LotNo), P(ParamTypeML.Integer, info.TotalRoll), P(ParamTypeML.Integer, info.InspectedRoll),
                P(ParamTypeML.Number, info.TotalQty), P(ParamTypeML.String, info.FabricQuality), P(ParamTypeML.String, info.CommonInfo.Narration),
                P(ParamTypeML.Integer, (int)info.CommonInfo.VoucherStatusInfo.ApprovalStatus)));
            int sequence = 0;
            // Each roll's ratings are stored as the integer values of their enums, in the column
            // order the query expects.
            foreach (LANRERIAWebFabricShrinkageDetail d in info.lstDetail)
            {
                lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveGarEtFabricShrinkageDetail,
                    P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.Integer, ++sequence),
                    P(ParamTypeML.Integer, d.RollNo), P(ParamTypeML.Number, d.LengthBeforeWash), P(ParamTypeML.Number, d.LengthShrinkage),
                    P(ParamTypeML.Number, d.GSM), P(ParamTypeML.Number, d.WidthBeforeWash), P(ParamTypeML.Number, d.WidthShrinkage),
                    P(ParamTypeML.Number, d.TroqueBeforeWash), P(ParamTypeML.Number, d.TroqueShrinkage),
                    P(ParamTypeML.Integer, (int)d.PRIMARY_SOURCE_LIGHT), P(ParamTypeML.Integer, (int)d.SECONDARY_SOURCE_LIGHT),
                    P(ParamTypeML.Integer, (int)d.Colour_bleeding), P(ParamTypeML.Integer, (int)d.Excessive_Colour_Change),
                    P(ParamTypeML.Integer, (int)d.Excessive_wrinkling), P(ParamTypeML.Integer, (int)d.Torque),
                    P(ParamTypeML.Integer, (int)d.Excessive_Pilling), P(ParamTypeML.Integer, (int)d.Holes),
                    P(ParamTypeML.Integer, (int)d.Handfeel), P(ParamTypeML.Integer, (int)d.FINAL_RESULT)));
            }
            return WithID(LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo(), lst), info.CommonInfo.ID);
        }

        internal static LANRERIAServiceRetObject SaveUpdate_SpreadingCutting(APIExtendedData apiData, LANRERIAWebSpreadingCutting info)
        {
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            LANRERIAServiceRetObject ret = LANRERIAWebDocumentValidation.ValidateSpreadingCutting(apiData, info);
            if (ret.ReturnCode != LANRERIAServiceError.NoError) { return ret; }

            bool new_mode;
            info.CommonInfo.ID = NewOrExistingID(info.CommonInfo.ID, out new_mode);
            info.CommonInfo.NewMode = new_mode;
            // VType is fixed by the server, so whatever the body sent for it is ignored.
            info.CommonInfo.VType = LANRERIAMenuMaster.Spreading;
            // The totals are the sums of the defect lines: not-OK spreading checks (first and second) and cutting defects.
            info.TotalOfNotOK_1 = info.SpreadingDefactList.Count(d => d.FirstCheck == GarFabricShrinkageStatus.Fail);
            info.TotalOfNotOK_2 = info.SpreadingDefactList.Count(d => d.SecondCheck == GarFabricShrinkageStatus.Fail);
            info.TotalCuttingDefacts = info.SpreadingCuttingDefactList.Sum(d => d.NoOfDefacts);

            List<SetDataInfo> lst = new List<SetDataInfo>();
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteGarEtSpreadingCuttingDetail, P(ParamTypeML.Guid, info.CommonInfo.ID)));
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveGarEtSpreadingCutting,
                P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.Guid, info.CommonInfo.Division.id), P(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                P(ParamTypeML.DateTime, info.CommonInfo.VDate), P(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                P(ParamTypeML.String, info.CommonInfo.VNo.Prefix), P(ParamTypeML.Integer, LANRERIAConvert.ToInt32(info.CommonInfo.VNo.Num)), P(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                P(ParamTypeML.Guid, info.Godown.id), P(ParamTypeML.Guid, info.Party.id), P(ParamTypeML.Guid, info.Spreader.id),
                P(ParamTypeML.Guid, info.Style.id), P(ParamTypeML.String, info.LotNo), P(ParamTypeML.String, info.CutterName),
                P(ParamTypeML.String, info.QAName), P(ParamTypeML.Number, info.LayerHeight), P(ParamTypeML.Number, info.NoOfSizes),
                P(ParamTypeML.Integer, info.PlyCount), P(ParamTypeML.Number, info.TotalPcs), P(ParamTypeML.Integer, info.DefactPer),
                P(ParamTypeML.Integer, info.TotalOfNotOK_1), P(ParamTypeML.Integer, info.TotalOfNotOK_2), P(ParamTypeML.Integer, info.TotalCuttingDefacts),
                P(ParamTypeML.String, info.CommonInfo.Narration), P(ParamTypeML.Integer, (int)info.CommonInfo.VoucherStatusInfo.ApprovalStatus)));
            // Both defect lists share one counter: three spreading lines take 1 to 3, and the
            // cutting lines continue from 4.
            int sequence = 0;
            foreach (LANRERIAWebSpreadingDefact d in info.SpreadingDefactList)
            {
                lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveGarEtSpreadingDefact,
                    P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.Integer, ++sequence),
                    P(ParamTypeML.String, d.DefactType), P(ParamTypeML.Integer, d.DefactTypeVal), P(ParamTypeML.Integer, (int)d.FirstCheck),
                    P(ParamTypeML.Integer, (int)d.SecondCheck), P(ParamTypeML.String, d.Remark)));
            }
            foreach (LANRERIAWebSpreadingCuttingDefact d in info.SpreadingCuttingDefactList)
            {
                lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveGarEtSpreadingCuttingDefact,
                    P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.Integer, ++sequence),
                    P(ParamTypeML.String, d.DefactType), P(ParamTypeML.Integer, d.DefactTypeVal), P(ParamTypeML.Integer, d.NoOfDefacts),
                    P(ParamTypeML.String, d.Remark)));
            }
            return WithID(LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo(), lst), info.CommonInfo.ID);
        }
        #endregion

        #region Garment masters
        /// <summary>The style's colours (combos), shades and sizes replace the ones it had, in the order given.</summary>
        internal static LANRERIAServiceRetObject SaveUpdate_GarStyleVsColor_SizeMapping(APIExtendedData apiData, LANRERIAWebGarStyleVsColor_SizeMappingInfo info)
        {
            // A null body is rejected before FillDefaults, and StyleID must convert to a valid
            // GUID before any mapping is queued.
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(info.StyleID))) { return Invalid("StyleID"); }
            List<SetDataInfo> lst = new List<SetDataInfo>();
            // The three kinds are queued in turn, each as its own delete followed by inserts, and
            // all of them go out in one SetData call.
            AddStyleMapping(lst, info.StyleID, LANRERIAMappingType.ColorDetail, info.ComboDetail);
            AddStyleMapping(lst, info.StyleID, LANRERIAMappingType.ShadeDetail, info.ShadeDetail);
            AddStyleMapping(lst, info.StyleID, LANRERIAMappingType.SizeDetail, info.SizeDetail);
            return LANRERIAWebDataUtility.SetData(apiData, lst);
        }

        private static void AddStyleMapping(List<SetDataInfo> lst, string style_id, LANRERIAMappingType type, List<IDName> values)
        {
            // The delete is by style and mapping type, so each call replaces only its own kind. An
            // empty or null list leaves that kind with no rows.
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteMapCommon, P(ParamTypeML.Guid, style_id), P(ParamTypeML.Integer, (int)type)));
            int sequence = 0;
            foreach (IDName value in values ?? new List<IDName>())
            {
                // Entries whose id is not a valid GUID are skipped and take no sequence number.
                // Ids A, blank, B give A sequence 1 and B sequence 2.
                if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(value.id))) { continue; }
                // The type is stored twice, as its number and as its name, and every row ends with
                // three zero numbers.
                lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveMapCommon,
                    P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Integer, (int)type), P(ParamTypeML.String, type.ToString()),
                    P(ParamTypeML.Guid, style_id), P(ParamTypeML.Guid, value.id), P(ParamTypeML.Integer, ++sequence),
                    P(ParamTypeML.Number, 0), P(ParamTypeML.Number, 0), P(ParamTypeML.Number, 0)));
            }
        }

        /// <summary>A size set: its name and its sizes in order (one GarMstSizeSet row per size).</summary>
        internal static LANRERIAServiceRetObject SaveUpdate_GarGarmentSizeSetMaster(APIExtendedData apiData, LANRERIAWebGarGarmentSizeSetMasterInfo info)
        {
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            if (string.IsNullOrWhiteSpace(info.Name)) { return Invalid("Name"); }
            // A set with no sizes is rejected before anything is queued, so its existing rows
            // stay.
            if (info.SizeList == null || info.SizeList.Count == 0) { return Invalid("SizeList"); }
            bool new_mode;
            info.ID = NewOrExistingID(info.ID, out new_mode);
            List<SetDataInfo> lst = new List<SetDataInfo>();
            // Every size row repeats the set's ID, name and Inactive flag, so the delete by set ID
            // clears the whole set before it is rewritten. Sizes are not GUID-checked here.
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteSizeSetMaster, P(ParamTypeML.Guid, info.ID)));
            int sequence = 0;
            foreach (IDName size in info.SizeList)
            {
                lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveGarmentSizeSetMaster,
                    P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Guid, info.ID), P(ParamTypeML.String, info.Name),
                    P(ParamTypeML.Guid, size.id), P(ParamTypeML.Integer, ++sequence), P(ParamTypeML.Integer, info.Inactive ? 1 : 0)));
            }
            // The set's ID goes back on NoError, including one just created by NewOrExistingID.
            return WithID(LANRERIAWebDataUtility.SetData(apiData, lst), info.ID);
        }

        /// <summary>A style's fabric elements: with NewMode the style's elements are added to, else they are replaced.</summary>
        internal static LANRERIAServiceRetObject SaveUpdate_GarStyleFabricElementAnalysis(APIExtendedData apiData, bool NewMode, LANRERIAWebGarStyleFabricElementAnalysisInfo info)
        {
            // A null body is rejected before FillDefaults, and StyleID must convert to a valid
            // GUID.
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(info.StyleID))) { return Invalid("StyleID"); }
            List<SetDataInfo> lst = new List<SetDataInfo>();
            // The style's existing elements are cleared first only when NewMode is false.
            if (!NewMode)
            {
                lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteGarStyleElementDetailByStyle, P(ParamTypeML.Guid, info.StyleID)));
            }
            int sequence = 0;
            foreach (LANRERIAWebGarStyleFabricElementAnalysisDetail d in info.Detail)
            {
                // Lines without a valid element are skipped and take no sequence number.
                if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(d.Element.id))) { continue; }
                bool new_line;
                // A line keeps its own ID when that ID is a valid GUID; otherwise it gets a new
                // one.
                d.ID = NewOrExistingID(d.ID, out new_line);
                lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveGarMstStyleElementDetail,
                    P(ParamTypeML.Guid, d.ID), P(ParamTypeML.Guid, info.StyleID), P(ParamTypeML.Integer, ++sequence),
                    P(ParamTypeML.Guid, d.Element.id), P(ParamTypeML.Guid, d.Combo.id), P(ParamTypeML.Guid, d.Fabric.id),
                    P(ParamTypeML.Guid, d.GSM.id), P(ParamTypeML.Number, d.Consumption), P(ParamTypeML.String, d.Remark)));
            }
            return LANRERIAWebDataUtility.SetData(apiData, lst);
        }

        /// <summary>A style's measurement sheet of a garment type from a date replaces the one that garment type had from that date.</summary>
        internal static LANRERIAServiceRetObject SaveUpdate_GarMeasurementSheet(APIExtendedData apiData, LANRERIAMenuMaster MasterType, LANRERIAWebGarMeasurementSheetInfo info)
        {
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            // A null body is rejected before FillDefaults, and StyleID must convert to a valid
            // GUID.
            if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(info.StyleID))) { return Invalid("StyleID"); }
            DateTime effective_from = LANRERIAConvert.ToDateTimeFromString(info.EffectiveFrom);
            // An effective date that converts to DBMinimumDate is rejected, because the date is
            // part of the delete key below.
            if (effective_from == LANRERIAConvert.DBMinimumDate) { return Invalid("EffectiveFrom"); }
            List<SetDataInfo> lst = new List<SetDataInfo>();
            // Only the rows for this style, date and garment type are deleted, so sheets from
            // other dates or garment types stay.
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteGarMstMeasurementSheet, P(ParamTypeML.Guid, info.StyleID), P(ParamTypeML.DateTime, effective_from), P(ParamTypeML.Guid, info.GarmentTypeID)));
            foreach (LANRERIAWebGarMeasurementSheetDetail d in info.Detail)
            {
                lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveGarMstMeasurementSheet,
                    P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Guid, info.StyleID), P(ParamTypeML.Guid, info.GarmentTypeID),
                    P(ParamTypeML.DateTime, effective_from), P(ParamTypeML.Guid, d.PointOfMeasurementID), P(ParamTypeML.Guid, d.SizeID),
                    P(ParamTypeML.String, d.Actual), P(ParamTypeML.String, d.Tolerance)));
            }
            return LANRERIAWebDataUtility.SetData(apiData, lst);
        }

        /// <summary>The styles a production line makes, with its capacity for each, replace the line's list.</summary>
        internal static LANRERIAServiceRetObject SaveUpdate_GarLineStyleCapacity(APIExtendedData apiData, LANRERIAMenuMaster MasterType, string ProductionLineID, List<LANRERIAWebGarLineStyleCapacityInfo> info_list)
        {
            // The list goes through FillDefaults' list branch, so each line gets its declared
            // defaults.
            if (info_list == null) { return Invalid("info_list"); }
            FillDefaults(info_list);
            if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(ProductionLineID))) { return Invalid("ProductionLineID"); }
            List<SetDataInfo> lst = new List<SetDataInfo>();
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteGarMstLineStyleCapacity, P(ParamTypeML.Guid, ProductionLineID)));
            foreach (LANRERIAWebGarLineStyleCapacityInfo info in info_list)
            {
                // Lines without a valid style are skipped. A negative Qty returns before SetData,
                // so neither the delete nor any line is written, while a Qty of 0 is kept.
                if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(info.Style.id))) { continue; }
                if (info.Qty < 0) { return Invalid("Qty"); }
                lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveGarMstLineStyleCapacity,
                    P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Guid, ProductionLineID), P(ParamTypeML.Guid, info.Style.id), P(ParamTypeML.Number, info.Qty)));
            }
            return LANRERIAWebDataUtility.SetData(apiData, lst);
        }

        /// <summary>A style's packets (by description) and their contents replace the style's packets.</summary>
        internal static LANRERIAServiceRetObject SaveUpdate_GarStylePacketDefination(APIExtendedData apiData, LANRERIAMenuMaster MasterType, string StyleID, List<LANRERIAWebGarStylePacketDefinationInfo> info_list)
        {
            // The list goes through FillDefaults' list branch, so each packet gets its declared
            // defaults.
            if (info_list == null) { return Invalid("info_list"); }
            FillDefaults(info_list);
            if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(StyleID))) { return Invalid("StyleID"); }
            List<SetDataInfo> lst = new List<SetDataInfo>();
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteSylePacketDefination, P(ParamTypeML.Guid, StyleID)));
            // The sequence runs across the lines of all packets. A packet with no lines writes no
            // row, so its description is not kept.
            int sequence = 0;
            foreach (LANRERIAWebGarStylePacketDefinationInfo packet in info_list)
            {
                // A blank description rejects the whole save, because nothing has been submitted
                // yet.
                if (string.IsNullOrWhiteSpace(packet.Description)) { return Invalid("Description"); }
                foreach (LANRERIAWebGarStylePacketDefinationDetail d in packet.Detail)
                {
                    lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveStylePacketDefination,
                        P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Guid, StyleID), P(ParamTypeML.String, packet.Description),
                        P(ParamTypeML.Guid, d.Article.id), P(ParamTypeML.Guid, d.Color.id), P(ParamTypeML.Number, d.Qty), P(ParamTypeML.Integer, ++sequence)));
                }
            }
            return LANRERIAWebDataUtility.SetData(apiData, lst);
        }

        /// <summary>A style's size-wise bill of material replaces the one it had: one row per raw material and size.</summary>
        internal static LANRERIAServiceRetObject SaveUpdate_GarStyleBOM_SizeWise(APIExtendedData apiData, LANRERIAMenuMaster MasterType, LANRERIAWebGarStyleBOM_SizeWiseInfo info)
        {
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(info.FinishItemID))) { return Invalid("FinishItemID"); }
            // FinishQty must be positive, and it is repeated on every raw-material row.
            if (info.FinishQty <= 0) { return Invalid("FinishQty"); }
            List<SetDataInfo> lst = new List<SetDataInfo>();
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteStyleSizeBOM, P(ParamTypeML.Guid, info.FinishItemID)));
            int sequence = 0;
            foreach (LANRERIAWebGarStyleBOM_SizeWiseDetail d in info.RMDetail)
            {
                // Raw-material lines without a valid item are skipped together with their sizes,
                // and the sequence numbers only the lines kept.
                if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(d.Item.id))) { continue; }
                Guid detail_id = Guid.NewGuid();
                lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveStyleSizeBom,
                    P(ParamTypeML.Guid, detail_id), P(ParamTypeML.Guid, info.FinishItemID), P(ParamTypeML.Number, info.FinishQty),
                    P(ParamTypeML.Integer, ++sequence), P(ParamTypeML.Guid, d.Item.id), P(ParamTypeML.Guid, d.SubItem.id),
                    P(ParamTypeML.Guid, d.Unit.id), P(ParamTypeML.Guid, d.Stage.id), P(ParamTypeML.Number, d.ExtraPercentage)));
                foreach (LANRERIAWebGarStyleBOM_SizeWiseSizeDetail s in d.SizeDetail)
                {
                    // Size rows hang off their raw-material row through detail_id and also carry
                    // the finish item, which is the key of the delete above.
                    lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveStyleSizeBomDetail,
                        P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Guid, detail_id), P(ParamTypeML.Guid, info.FinishItemID),
                        P(ParamTypeML.Guid, s.SizeID), P(ParamTypeML.Number, s.Qty), P(ParamTypeML.Number, s.Overhead)));
                }
            }
            return LANRERIAWebDataUtility.SetData(apiData, lst);
        }

        /// <summary>A style's components and their quantity per piece replace the ones it had.</summary>
        internal static LANRERIAServiceRetObject SaveUpdate_GarStyleComponent(APIExtendedData apiData, LANRERIAMenuMaster MasterType, LANRERIAWebGarStyleComponentInfo info)
        {
            // A null body is rejected before FillDefaults, and StyleID must convert to a valid
            // GUID.
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(info.StyleID))) { return Invalid("StyleID"); }
            List<SetDataInfo> lst = new List<SetDataInfo>();
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteSyleVsComponent, P(ParamTypeML.Guid, info.StyleID)));
            int sequence = 0;
            foreach (LANRERIAWebGarComponentDetail d in info.ComponentDetail)
            {
                // d.ID here is the component's GUID, not a row ID. Lines without one are skipped,
                // and each row gets its own new ID.
                if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(d.ID))) { continue; }
                lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveStyleVsComponent,
                    P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Guid, info.StyleID), P(ParamTypeML.Guid, d.ID),
                    P(ParamTypeML.Number, d.Qty), P(ParamTypeML.Integer, ++sequence)));
            }
            return LANRERIAWebDataUtility.SetData(apiData, lst);
        }

        /// <summary>
        /// A size-wise sale rate list (MstRateSize, CommonInfo.ID) and its rates: per item and size the MRP, and per price
        /// category the rate and markdown. A rate given as a markdown is the MRP less that percentage.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_RateSaleSizeWise(APIExtendedData apiData, LANRERIAMenuMaster MasterType, LANRERIAWebRateSaleSizeWiseInfo info)
        {
            // Only the list's name is required. The header and every rate row use the ID fixed
            // just below.
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Name)) { return Invalid("Name"); }
            bool new_mode;
            info.CommonInfo.ID = NewOrExistingID(info.CommonInfo.ID, out new_mode);
            List<SetDataInfo> lst = new List<SetDataInfo>();
            // The delete clears the list's detail rows before its header and rates are written
            // again.
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteMstSizeRateDetail, P(ParamTypeML.Guid, info.CommonInfo.ID)));
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveMstRateSize,
                P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.String, info.CommonInfo.Name), P(ParamTypeML.Integer, (int)MasterType),
                P(ParamTypeML.Integer, info.CommonInfo.Inactive ? 1 : 0)));
            foreach (LANRERIAWebRateSaleSizeWiseDetail d in info.Detail)
            {
                // Items without a valid GUID are skipped together with all their price-category
                // rates.
                if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(d.ItemID))) { continue; }
                foreach (LANRERIAWebRateSaleSizeWiseSubDetail s in d.SubDetail)
                {
                    double rate = s.Rate;
                    // A rate of 0 with a markdown is derived from the MRP: MRP 1000 with a 15%
                    // markdown gives 1000 × 85 / 100 = 850. A non-zero rate is kept even when a
                    // markdown is also given, and a rate of 0 with no markdown stays 0. The
                    // markdown is stored either way.
                    if (rate == 0 && s.MarkdownPer != 0) { rate = Math.Round(d.MRP * (100 - s.MarkdownPer) / 100, 2); }
                    lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveMstRateSizeDetail,
                        P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.Guid, d.ItemID),
                        P(ParamTypeML.Guid, d.SizeID), P(ParamTypeML.Guid, s.PriceCategoryID), P(ParamTypeML.Number, d.MRP),
                        P(ParamTypeML.Number, rate), P(ParamTypeML.Number, s.MarkdownPer)));
                }
            }
            return WithID(LANRERIAWebDataUtility.SetData(apiData, lst), info.CommonInfo.ID);
        }
        #endregion

        #region Embroidery (WD) masters
        internal static LANRERIAServiceRetObject SaveUpdate_WDDieMaster(APIExtendedData apiData, LANRERIAWebWDDieMasterInfo info)
        {
            // Validation runs on the filled body before the ID is fixed and before the computed
            // sizes below are set.
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            LANRERIAServiceRetObject ret = LANRERIAWebDocumentValidation.ValidateWDDieMaster(apiData, info);
            if (ret.ReturnCode != LANRERIAServiceError.NoError) { return ret; }
            bool new_mode;
            info.CommonInfo.ID = NewOrExistingID(info.CommonInfo.ID, out new_mode);
            info.CommonInfo.NewMode = new_mode;
            // The die's cross-section area and its width to thickness ratio follow from the size obtained.
            if (info.SizeFor == LANRERIADieSizeFor.Round)
            {
                // For a round die, a radius of 2 gives π × 4 = 12.5664 to four places, and the
                // ratio is set to 0. Both values overwrite whatever the body sent.
                info.Area = Math.Round(Math.PI * info.SizeObtainedRadius * info.SizeObtainedRadius, 4);
                info.WidthThicknessRatio = 0;
            }
            else
            {
                // A width of 10 and a thickness of 4 give area 40 and ratio 2.5. A thickness of 0
                // gives ratio 0 instead of a division.
                info.Area = Math.Round(info.SizeObtainedWidth * info.SizeObtainedThickness, 4);
                info.WidthThicknessRatio = info.SizeObtainedThickness != 0 ? Math.Round(info.SizeObtainedWidth / info.SizeObtainedThickness, 4) : 0;
            }
            List<SetDataInfo> lst = new List<SetDataInfo>();
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveWDMstDie,
                P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                P(ParamTypeML.String, info.CommonInfo.Code.Prefix), P(ParamTypeML.Integer, LANRERIAConvert.ToInt32(info.CommonInfo.Code.Num)), P(ParamTypeML.String, info.CommonInfo.Name),
                P(ParamTypeML.String, info.Alias), P(ParamTypeML.Integer, info.CommonInfo.Inactive ? 1 : 0), P(ParamTypeML.Guid, info.Supplier.id),
                P(ParamTypeML.DateTime, info.SupplyDate), P(ParamTypeML.Guid, info.Maker.id), P(ParamTypeML.DateTime, info.MakingDate),
                P(ParamTypeML.Guid, info.DieType.id), P(ParamTypeML.Number, info.DieSizeWidth), P(ParamTypeML.Number, info.DieSizeThickness),
                P(ParamTypeML.Guid, info.DieSize.id), P(ParamTypeML.Guid, info.SubItem.id), P(ParamTypeML.Guid, info.Metal.id),
                P(ParamTypeML.String, info.PalletSize), P(ParamTypeML.Guid, info.Unit.id), P(ParamTypeML.Guid, info.Party.id),
                P(ParamTypeML.Integer, (int)info.SizeFor), P(ParamTypeML.Number, info.SizeObtainedWidth), P(ParamTypeML.Number, info.SizeObtainedThickness),
                P(ParamTypeML.Number, info.SizeObtainedRadius), P(ParamTypeML.Number, info.Area), P(ParamTypeML.Number, info.WidthThicknessRatio),
                P(ParamTypeML.Number, info.DieWindowsWidth), P(ParamTypeML.Number, info.DieWindowsThickness), P(ParamTypeML.Number, info.Lead),
                P(ParamTypeML.Number, info.Land), P(ParamTypeML.Number, info.ShrinkageWidth), P(ParamTypeML.Number, info.ShrinkageThickness)));
            // SaveMaster gets null where the voucher saves pass authorization input, and the ID
            // goes back only on NoError.
            return WithID(LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, lst), info.CommonInfo.ID);
        }
        #endregion

        #region Mobile-phone production setup
        internal static LANRERIAServiceRetObject SaveUpdate_MobPrdMobileTestingStages(APIExtendedData apiData, LANRERIAWebMobPrdMobileTestingStagesInfo info)
        {
            // Same path as the other masters: null check, FillDefaults, validation, then the ID
            // and NewMode on CommonInfo.
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            LANRERIAServiceRetObject ret = LANRERIAWebDocumentValidation.ValidateMobPrdMobileTestingStages(apiData, info);
            if (ret.ReturnCode != LANRERIAServiceError.NoError) { return ret; }
            bool new_mode;
            info.CommonInfo.ID = NewOrExistingID(info.CommonInfo.ID, out new_mode);
            info.CommonInfo.NewMode = new_mode;
            List<SetDataInfo> lst = new List<SetDataInfo>();
            // Inactive and IsManual are stored as 1 or 0.
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveMobPrdMstMobileTestingStages,
                P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                P(ParamTypeML.String, info.CommonInfo.Code.Prefix), P(ParamTypeML.Integer, LANRERIAConvert.ToInt32(info.CommonInfo.Code.Num)), P(ParamTypeML.String, info.CommonInfo.Name),
                P(ParamTypeML.String, info.CommonInfo.FLName), P(ParamTypeML.Integer, info.CommonInfo.Inactive ? 1 : 0), P(ParamTypeML.Integer, info.IsManual ? 1 : 0)));
            return WithID(LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, lst), info.CommonInfo.ID);
        }

        /// <summary>The items' serial number prefixes replace the list; an item has one prefix and a prefix one item.</summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MobPrdItemSerialNoPrefixMapping(APIExtendedData apiData, List<LANRERIAWebMobPrdItemSerialNoPrefixMappingInfo> info_list)
        {
            if (info_list == null) { return Invalid("info_list"); }
            FillDefaults(info_list);
            HashSet<string> items = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            HashSet<string> prefixes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            List<SetDataInfo> lst = new List<SetDataInfo>();
            // This delete takes no parameter, so the saved list replaces the prefixes of every
            // item, not only those sent.
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteMobPrdMstItemSerialNoPrefixMappingAll));
            foreach (LANRERIAWebMobPrdItemSerialNoPrefixMappingInfo info in info_list)
            {
                // Lines without a valid item are skipped before any check on them.
                if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(info.Item.id))) { continue; }
                // A blank prefix on a valid item rejects the save.
                if (string.IsNullOrWhiteSpace(info.Prefix)) { return Invalid("Prefix of " + info.Item.name); }
                // Items are compared by their parsed GUID, so two spellings of the same GUID count
                // as one item given twice.
                if (!items.Add(LANRERIAConvert.ToGuid(info.Item.id).ToString())) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Item " + info.Item.name + " is given twice"); }
                // Prefixes are compared trimmed and case-insensitively, so "ab " and "AB" clash.
                // Any clash returns before SetData, so the existing mappings stay untouched.
                if (!prefixes.Add(info.Prefix.Trim())) { return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Prefix " + info.Prefix + " is given twice"); }
                // The prefix is stored trimmed, the same form the duplicate check used.
                lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveMobPrdMstItemSerialNoPrefixMapping,
                    P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Guid, info.Item.id), P(ParamTypeML.String, info.Prefix.Trim())));
            }
            return LANRERIAWebDataUtility.SetData(apiData, lst);
        }

        /// <summary>An item's versions (phone, software, PCB) replace the ones it had.</summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MobPrdMobileVersionMapping(APIExtendedData apiData, LANRERIAMenuMaster MasterType, string ItemID, List<LANRERIAWebMobPrdMobileVersionMappingInfo> info_list)
        {
            if (info_list == null) { return Invalid("info_list"); }
            FillDefaults(info_list);
            if (!LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(ItemID))) { return Invalid("ItemID"); }
            List<SetDataInfo> lst = new List<SetDataInfo>();
            // The item's versions are deleted and then rewritten one row per line. A blank
            // MobileVersion rejects the save, while the software and PCB versions may be blank.
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteMobPrdMobileVersionMapping, P(ParamTypeML.Guid, ItemID)));
            foreach (LANRERIAWebMobPrdMobileVersionMappingInfo info in info_list)
            {
                if (string.IsNullOrWhiteSpace(info.MobileVersion)) { return Invalid("MobileVersion"); }
                lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveMobPrdMobileVersionMapping,
                    P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Guid, ItemID), P(ParamTypeML.String, info.MobileVersion),
                    P(ParamTypeML.String, info.SoftwareVersion), P(ParamTypeML.String, info.PCBVersion)));
            }
            return LANRERIAWebDataUtility.SetData(apiData, lst);
        }
        #endregion

        #region Project setup
        internal static LANRERIAServiceRetObject SaveUpdate_ProjectGroupMaster(APIExtendedData apiData, LANRERIAWebProjectGroupMasterInfo info)
        {
            // Same path as the other masters: null check, FillDefaults, validation, then the ID
            // and NewMode on CommonInfo.
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            LANRERIAServiceRetObject ret = LANRERIAWebDocumentValidation.ValidateProjectGroupMaster(apiData, info);
            if (ret.ReturnCode != LANRERIAServiceError.NoError) { return ret; }
            bool new_mode;
            info.CommonInfo.ID = NewOrExistingID(info.CommonInfo.ID, out new_mode);
            info.CommonInfo.NewMode = new_mode;
            List<SetDataInfo> lst = new List<SetDataInfo>();
            // After the code, name, FLName and Inactive flag come three ledger and sub-ledger
            // pairs, in the order Ledger, ReturnLedger, UnbilledSalesLedger.
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveMstProjectGroup,
                P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                P(ParamTypeML.String, info.CommonInfo.Code.Prefix), P(ParamTypeML.Integer, LANRERIAConvert.ToInt32(info.CommonInfo.Code.Num)), P(ParamTypeML.String, info.CommonInfo.Name),
                P(ParamTypeML.String, info.CommonInfo.FLName), P(ParamTypeML.Integer, info.CommonInfo.Inactive ? 1 : 0),
                P(ParamTypeML.Guid, info.Ledger.id), P(ParamTypeML.Guid, info.SubLedger.id), P(ParamTypeML.Guid, info.ReturnLedger.id),
                P(ParamTypeML.Guid, info.ReturnSubLedger.id), P(ParamTypeML.Guid, info.UnbilledSalesLedger.id), P(ParamTypeML.Guid, info.UnbilledSalesSubLedger.id)));
            return WithID(LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, lst), info.CommonInfo.ID);
        }

        internal static LANRERIAServiceRetObject SaveUpdate_ProjectMaster(APIExtendedData apiData, LANRERIAWebProjectMasterInfo info)
        {
            // Same path as the other masters: null check, FillDefaults, validation, then the ID
            // and NewMode on CommonInfo.
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            LANRERIAServiceRetObject ret = LANRERIAWebDocumentValidation.ValidateProjectMaster(apiData, info);
            if (ret.ReturnCode != LANRERIAServiceError.NoError) { return ret; }
            bool new_mode;
            info.CommonInfo.ID = NewOrExistingID(info.CommonInfo.ID, out new_mode);
            info.CommonInfo.NewMode = new_mode;
            List<SetDataInfo> lst = new List<SetDataInfo>();
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveMstProject,
                P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                P(ParamTypeML.String, info.CommonInfo.Code.Prefix), P(ParamTypeML.Integer, LANRERIAConvert.ToInt32(info.CommonInfo.Code.Num)), P(ParamTypeML.String, info.CommonInfo.Name),
                P(ParamTypeML.String, info.CommonInfo.FLName), P(ParamTypeML.Integer, info.CommonInfo.Inactive ? 1 : 0),
                P(ParamTypeML.Guid, info.ProjectGroup.id), P(ParamTypeML.Guid, info.Party.id), P(ParamTypeML.Guid, info.Branch.id),
                P(ParamTypeML.DateTime, info.StartDate), P(ParamTypeML.DateTime, info.EndDate), P(ParamTypeML.Number, info.ProjectValue),
                P(ParamTypeML.String, info.Remark)));
            return WithID(LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, lst), info.CommonInfo.ID);
        }

        /// <summary>A project with its group, party and branch names; null when there is none with that ID.</summary>
        internal static LANRERIAWebProjectMasterInfo Display_ProjectMaster(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            // ID is converted to a GUID before the query. A query error or an empty result gives
            // null; strErrorInfo is blank when there is simply no such project.
            DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayMstProject, apiData.db_name, new object[] { LANRERIAConvert.ToGuid(ID) }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds)) { return null; }
            // Only the first row is read.
            DataRow dr = ds.Tables[0].Rows[0];
            LANRERIAWebProjectMasterInfo info = new LANRERIAWebProjectMasterInfo();
            info.CommonInfo.ID = LANRERIAConvert.ToString(dr["ID"]);
            info.CommonInfo.Code.Display(dr);
            info.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
            info.CommonInfo.FLName = LANRERIAConvert.ToString(dr["FLName"]);
            info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);
            info.ProjectGroup.SetValue(LANRERIAConvert.ToString(dr["ProjectGroupID"]), LANRERIAConvert.ToString(dr["ProjectGroupName"]));
            info.Party.SetValue(LANRERIAConvert.ToString(dr["PartyID"]), LANRERIAConvert.ToString(dr["PartyName"]));
            info.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]), LANRERIAConvert.ToString(dr["BranchName"]));
            info.StartDate = LANRERIAConvert.ToDateTimeString(dr["StartDate"]);
            info.EndDate = LANRERIAConvert.ToDateTimeString(dr["EndDate"]);
            info.ProjectValue = LANRERIAConvert.ToDouble(dr["ProjectValue"]);
            info.Remark = LANRERIAConvert.ToString(dr["Remark"]);
            // The common master fields are filled last and may set strErrorInfo. info is returned
            // either way, so a caller checks both.
            LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(apiData, info.CommonInfo, out strErrorInfo);
            return info;
        }

        internal static LANRERIAServiceRetObject SaveUpdate_ProjectSiteMaster(APIExtendedData apiData, LANRERIAWebProjectSiteMasterInfo info)
        {
            // Same path as the other masters: null check, FillDefaults, validation, then the ID
            // and NewMode on CommonInfo.
            if (info == null) { return Invalid("info"); }
            FillDefaults(info);
            LANRERIAServiceRetObject ret = LANRERIAWebDocumentValidation.ValidateProjectSiteMaster(apiData, info);
            if (ret.ReturnCode != LANRERIAServiceError.NoError) { return ret; }
            bool new_mode;
            info.CommonInfo.ID = NewOrExistingID(info.CommonInfo.ID, out new_mode);
            info.CommonInfo.NewMode = new_mode;
            List<SetDataInfo> lst = new List<SetDataInfo>();
            // The address fields follow the branch, project and site type, in the order Address1
            // to 3, PIN, city, state, country, then contacts and coordinates as text.
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveMstProjectSiteNew,
                P(ParamTypeML.Guid, info.CommonInfo.ID), P(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),
                P(ParamTypeML.String, info.CommonInfo.Code.Prefix), P(ParamTypeML.Integer, LANRERIAConvert.ToInt32(info.CommonInfo.Code.Num)), P(ParamTypeML.String, info.CommonInfo.Name),
                P(ParamTypeML.Integer, info.CommonInfo.Inactive ? 1 : 0), P(ParamTypeML.Guid, info.Branch.id), P(ParamTypeML.Guid, info.Project.id),
                P(ParamTypeML.Guid, info.SiteType.id), P(ParamTypeML.String, info.Address.Address1), P(ParamTypeML.String, info.Address.Address2),
                P(ParamTypeML.String, info.Address.Address3), P(ParamTypeML.String, info.Address.PIN), P(ParamTypeML.Guid, info.Address.City.id),
                P(ParamTypeML.Guid, info.Address.State.id), P(ParamTypeML.Guid, info.Address.Country.id), P(ParamTypeML.String, info.Address.Cell),
                P(ParamTypeML.String, info.Address.Phone), P(ParamTypeML.String, info.Address.Fax), P(ParamTypeML.String, info.Address.Email),
                P(ParamTypeML.String, info.Address.Longitude), P(ParamTypeML.String, info.Address.Latitude)));
            return WithID(LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, null, lst), info.CommonInfo.ID);
        }

        /// <summary>The employees of a project team replace the team's list; an employee is in the list once.</summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ProjectTeamMappingMaster(APIExtendedData apiData, LANRERIAMenuMaster MasterType, IDName ProjectTeam, List<LANRERIAWebProjectTeamMappingMasterInfo> info_list)
        {
            if (info_list == null) { return Invalid("info_list"); }
            FillDefaults(info_list);
            // A null team, or one whose id is not a valid GUID, is rejected before anything is
            // queued.
            if (ProjectTeam == null || !LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToGuid(ProjectTeam.id))) { return Invalid("ProjectTeam"); }
            HashSet<Guid> employees = new HashSet<Guid>();
            List<SetDataInfo> lst = new List<SetDataInfo>();
            // The team's list is deleted and rewritten, with MasterType stored on every row.
            lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.DeleteSalesTeamMapping, P(ParamTypeML.Guid, ProjectTeam.id)));
            foreach (LANRERIAWebProjectTeamMappingMasterInfo info in info_list)
            {
                Guid employee = LANRERIAConvert.ToGuid(info.Employee.id);
                // Blank employees and repeats are skipped, not rejected: A, B, A writes two rows.
                if (employee == Guid.Empty || !employees.Add(employee)) { continue; }
                lst.Add(new SetDataInfo(DatabaseType.Platform, LANRERIASetQuerySubType.SaveSalesTeamMapping,
                    P(ParamTypeML.Guid, Guid.NewGuid()), P(ParamTypeML.Guid, ProjectTeam.id), P(ParamTypeML.Guid, employee), P(ParamTypeML.Integer, (int)MasterType)));
            }
            return LANRERIAWebDataUtility.SetData(apiData, lst);
        }
        #endregion
    }
}
