/*
 * Loads one business-partner master record by ID and maps it into a
 * LANRERIAWebBusinessPartnerMasterInfo for display. The main query returns one row, and its
 * columns are copied into nested sections: core partner fields, common info, basic and delivery
 * addresses, commercial, statutory and POS. Three mapping lookups then fill ID lists, and a second
 * query adds contact persons. Finally the shared DisplayMasterCommon routine completes the common
 * info. The method returns null when a checked error text is non-blank, when the main dataset is
 * not valid, or when any exception is thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWSaveDisplayMasterFunction
    {
        /// <summary>
        /// Returns the filled object, or null on failure. A caller can tell "not found" from "query
        /// failed" only by strErrorInfo: after an invalid main dataset it is blank, while after a
        /// query error it holds the message.
        /// </summary>
        internal static LANRERIAWebBusinessPartnerMasterInfo Display_BusinessPartner(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            // An out parameter must be assigned before any return. This is also the value a caller
            // sees if an exception reaches the catch block before any GetData call has run.
            strErrorInfo = string.Empty;
            try
            {
                // The object array carries the ID as the only query parameter for the main display
                // query against the database named in apiData.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstBusinessPartner, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);
                // IsNullOrWhiteSpace treats a whitespace-only message as no error, so only real
                // text aborts here.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;
                // An invalid dataset passes the previous check with blank error text, so a missing
                // partner returns null without any message.
                if (LANRERIAValidateData.IsNotValidDataSet(ds)) return null;

                LANRERIAWebBusinessPartnerMasterInfo obj = new LANRERIAWebBusinessPartnerMasterInfo();
                // Only the first row is read, and any further rows are ignored. Every column name
                // below must exist in this query's result. Otherwise the DataRow indexer throws,
                // and the catch turns that into a null result.
                DataRow dr = ds.Tables[0].Rows[0];


                #region BusinessPartner

                // Integer columns are cast straight to their enums. C# does not check the value,
                // so an undefined number becomes an enum value with no named member.
                obj.Type = (LANRERIABusinessPartnerType)LANRERIAConvert.ToInt32(dr["Type"]);
                obj.CommonInfo.MasterType = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["MasterType"]);
                obj.IDName = LANRERIAConvert.ToString(dr["IDName"]);
                obj.LedgerNature = (GLNatureType)LANRERIAConvert.ToInt32(dr["LedgerNature"]);
                // GL receives both the ID and the ledger name as one pair. The same GLID is also
                // kept separately in DisplayGLID.
                obj.GL.SetValue(LANRERIAConvert.ToString(dr["GLID"]), LANRERIAConvert.ToString(dr["Ledger"]));
                obj.DisplayGLID = LANRERIAConvert.ToString(dr["GLID"]);
                obj.PartyType = (LANRERIAPartyType)LANRERIAConvert.ToInt32(dr["PartyType"]);
                obj.UDF.UDF1 = LANRERIAConvert.ToString(dr["Extin1"]);
                obj.UDF.UDF2 = LANRERIAConvert.ToString(dr["Extin2"]);
                obj.UDF.UDF3 = LANRERIAConvert.ToString(dr["Extin3"]);
                obj.UDF.UDF4 = LANRERIAConvert.ToString(dr["Extin4"]);
                obj.UDF.UDF5 = LANRERIAConvert.ToString(dr["Extin5"]);
                obj.UDF.UDF6 = LANRERIAConvert.ToString(dr["Extin6"]);
                obj.UDF.UDF7 = LANRERIAConvert.ToString(dr["Extin7"]);
                obj.UDF.UDF8 = LANRERIAConvert.ToString(dr["Extin8"]);
                obj.UDF.UDF9 = LANRERIAConvert.ToString(dr["Extin9"]);
                obj.UDF.UDF10 = LANRERIAConvert.ToString(dr["Extin10"]);
                obj.SubPartyApplicable = LANRERIAConvert.ToBoolean(dr["SubParty"]);
                obj.JointHolder = LANRERIAConvert.ToBoolean(dr["JointHolder"]);
                obj.MultiCurrency = LANRERIAConvert.ToBoolean(dr["MultiCurrency"]);
                obj.OnWatch = LANRERIAConvert.ToBoolean(dr["OnWatch"]);
                obj.Remark = LANRERIAConvert.ToString(dr["Remark"]);
                // The "as byte[]" cast yields null when the column is DBNull or not a byte array,
                // so the conversion is passed null rather than throwing.
                obj.BPImage = LANRERIAConvert.ToBase64String(dr["BPImage"] as byte[]);

                #endregion BusinessPartner

                #region CommonInfo

                // The ID comes from the parameter, not from the row. DisplayMasterCommon later
                // reads CommonInfo, so this must be set before that call.
                obj.CommonInfo.ID = ID;
                obj.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                // Code fills itself from the same row, reading whichever columns its own Display
                // method expects.
                obj.CommonInfo.Code.Display(dr);
                obj.CommonInfo.FLName = LANRERIAConvert.ToString(dr["FLName"]);
                obj.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);

                #endregion CommonInfo

                #region Sub Master Data

                #region Basic

                obj.Basic.Address.Address1 = LANRERIAConvert.ToString(dr["Address1"]);
                obj.Basic.Address.Address2 = LANRERIAConvert.ToString(dr["Address2"]);
                obj.Basic.Address.Address3 = LANRERIAConvert.ToString(dr["Address3"]);
                obj.Basic.Address.PIN = LANRERIAConvert.ToString(dr["PIN"]);
                // Here id and name are assigned in separate statements, while other lookups in
                // this method use SetValue with an ID and name pair.
                obj.Basic.Address.City.id = LANRERIAConvert.ToString(dr["CityID"]);
                obj.Basic.Address.State.id = LANRERIAConvert.ToString(dr["StateID"]);
                obj.Basic.Address.Country.id = LANRERIAConvert.ToString(dr["CountryID"]);

                obj.Basic.Address.City.name = LANRERIAConvert.ToString(dr["City"]);
                obj.Basic.Address.State.name = LANRERIAConvert.ToString(dr["State"]);
                obj.Basic.Address.Country.name = LANRERIAConvert.ToString(dr["Country"]);

                obj.Basic.Address.Cell = LANRERIAConvert.ToString(dr["CellNo"]);
                obj.Basic.Address.Phone = LANRERIAConvert.ToString(dr["PhoneNo"]);
                obj.Basic.Address.Fax = LANRERIAConvert.ToString(dr["FaxNo"]);
                obj.Basic.Address.Email = LANRERIAConvert.ToString(dr["Email"]);
                obj.Basic.Address.Longitude = LANRERIAConvert.ToString(dr["Longitude"]);
                obj.Basic.Address.Latitude = LANRERIAConvert.ToString(dr["Latitude"]);

                // Delivery-address columns carry a Del prefix, but not every one mirrors the main
                // address name. For example, DelCityName pairs with City and DelFax pairs with
                // FaxNo, so each name must match the query exactly.
                obj.Basic.DelAddress.Address1 = LANRERIAConvert.ToString(dr["DelAddress1"]);
                obj.Basic.DelAddress.Address2 = LANRERIAConvert.ToString(dr["DelAddress2"]);
                obj.Basic.DelAddress.Address3 = LANRERIAConvert.ToString(dr["DelAddress3"]);
                obj.Basic.DelAddress.PIN = LANRERIAConvert.ToString(dr["DelPIN"]);
                obj.Basic.DelAddress.City.id = LANRERIAConvert.ToString(dr["DelCityID"]);
                obj.Basic.DelAddress.State.id = LANRERIAConvert.ToString(dr["DelStateID"]);
                obj.Basic.DelAddress.Country.id = LANRERIAConvert.ToString(dr["DelCountryID"]);

                obj.Basic.DelAddress.City.name = LANRERIAConvert.ToString(dr["DelCityName"]);
                obj.Basic.DelAddress.State.name = LANRERIAConvert.ToString(dr["DelStateName"]);
                obj.Basic.DelAddress.Country.name = LANRERIAConvert.ToString(dr["DelCountryName"]);

                obj.Basic.DelAddress.Cell = LANRERIAConvert.ToString(dr["DelCellNo"]);
                obj.Basic.DelAddress.Phone = LANRERIAConvert.ToString(dr["DelPhoneNo"]);
                obj.Basic.DelAddress.Fax = LANRERIAConvert.ToString(dr["DelFax"]);
                obj.Basic.DelAddress.Email = LANRERIAConvert.ToString(dr["DelEmail"]);
                obj.Basic.DelAddress.Longitude = LANRERIAConvert.ToString(dr["DelLongitude"]);
                obj.Basic.DelAddress.Latitude = LANRERIAConvert.ToString(dr["DelLatitude"]);

                // PrimaryBranch gets only an id, with no name.
                obj.Basic.PrimaryBranch.id = LANRERIAConvert.ToString(dr["PrimaryBranchID"]);
                obj.Basic.Category.SetValue(LANRERIAConvert.ToString(dr["CategoryID"]), LANRERIAConvert.ToString(dr["PartyCategory"]));
                obj.Basic.Territory.SetValue(LANRERIAConvert.ToString(dr["TerritoryID"]), LANRERIAConvert.ToString(dr["Territory"]));
                obj.Basic.Transporter.SetValue(LANRERIAConvert.ToString(dr["TransporterID"]), LANRERIAConvert.ToString(dr["Transporter"]));
                obj.Basic.MappingCode = LANRERIAConvert.ToString(dr["MappingCode"]);
                obj.Basic.FirmType = (LANRERIAFirmType)LANRERIAConvert.ToInt32(dr["FirmType"]);
                obj.Basic.Priority.id = LANRERIAConvert.ToString(dr["PriorityID"]);
                obj.Basic.Salesman.SetValue(LANRERIAConvert.ToString(dr["SalesmanID"]),LANRERIAConvert.ToString(dr["SalesmanName"]));
                obj.Basic.Agent.SetValue(LANRERIAConvert.ToString(dr["AgentID"]), LANRERIAConvert.ToString(dr["AgentName"]));
                // Dates are turned into strings by ToDateTimeString rather than kept as DateTime
                // values.
                obj.Basic.ValidUpto = LANRERIAConvert.ToDateTimeString(dr["ValidUpto"]);
                // EndUserReseller is read from the CustomerType column.
                obj.Basic.EndUserReseller = (LANRERIACustomerType)LANRERIAConvert.ToInt32(dr["CustomerType"]);
                // Each of the three mapping calls queries by the same partner ID with a different
                // LANRERIAMappingType and returns the mapped IDs as one string. Each call also
                // assigns strErrorInfo.
                obj.Basic.UnderBranchIDs = FWDataFunctions.GetCommonMappingString(apiData, ID, LANRERIAMappingType.UnderBranch, out strErrorInfo);
                obj.Basic.CurrencyIDs = FWDataFunctions.GetCommonMappingString(apiData, ID, LANRERIAMappingType.Currency, out strErrorInfo);
                obj.Basic.UnderDivisionIDs = FWDataFunctions.GetCommonMappingString(apiData, ID, LANRERIAMappingType.UnderDivision, out strErrorInfo);

                #endregion Basic

                #region Commercial

                // Commercial settings begin here. Some lookups, such as CashDiscount and
                // DiscountCategory, carry only an id, while PriceCategory also gets its name.
                obj.Commercial.CashDiscount.id = LANRERIAConvert.ToString(dr["CashDiscountID"]);
                obj.Commercial.DailySalesLimit = LANRERIAConvert.ToBoolean(dr["DailySalesLimit"]);
                obj.Commercial.PriceCategory.SetValue(LANRERIAConvert.ToString(dr["PriceCategoryID"]),LANRERIAConvert.ToString(dr["PriceCategory"]));
                obj.Commercial.DiscountCategory.id = LANRERIAConvert.ToString(dr["DiscountCategoryID"]);
                // PriceCategoryBasedOn and DiscountCategoryBasedOn share one enum type but come
                // from separate columns.
                obj.Commercial.PriceCategoryBasedOn = (LANRERIAPrice_DiscountCategoryBasedOn)LANRERIAConvert.ToInt32(dr["PriceCategoryBasedOn"]);
                obj.Commercial.DiscountCategoryBasedOn = (LANRERIAPrice_DiscountCategoryBasedOn)LANRERIAConvert.ToInt32(dr["DiscountCategoryBasedOn"]);
               
                
                obj.Commercial.BankName = LANRERIAConvert.ToString(dr["BankName"]);
                obj.Commercial.Branch = LANRERIAConvert.ToString(dr["Branch"]);
                obj.Commercial.BankAcNo = LANRERIAConvert.ToString(dr["BankAcNo"]);
                obj.Commercial.SwiftCode = LANRERIAConvert.ToString(dr["SwiftCode"]);
                obj.Commercial.RTGSCode = LANRERIAConvert.ToString(dr["RTGSCode"]);
                obj.Commercial.AllowSalesReturn = LANRERIAConvert.ToBoolean(dr["AllowSalesReturn"]);
                obj.Commercial.SkipBillToBillOS = LANRERIAConvert.ToBoolean(dr["SkipBillToBillOS"]);
                obj.Commercial.CommissionTemplate.id = LANRERIAConvert.ToString(dr["CommissionTemplateID"]);
                obj.Commercial.CommissionRate = LANRERIAConvert.ToDouble(dr["CommissionRate"]);
                obj.Commercial.CommissionType = (LANRERIACommissionType)LANRERIAConvert.ToInt32(dr["CommissionType"]);
                obj.Commercial.RatePolicy = (LANRERIARatePolicy)LANRERIAConvert.ToInt32(dr["RatePolicy"]);
                obj.Commercial.CDOnPayment = LANRERIAConvert.ToBoolean(dr["CDOnPayment"]);
                obj.Commercial.BankGuaranteeApplicable = LANRERIAConvert.ToBoolean(dr["BankGuaranteeApplicable"]);
                // Bank and PartyBank are two separate lookups, each filled with only its id.
                obj.Commercial.Bank.id = LANRERIAConvert.ToString(dr["BankID"]);
                obj.Commercial.PartyBank.id = LANRERIAConvert.ToString(dr["PartyBankID"]);
                obj.Commercial.GuaranteeAmount = LANRERIAConvert.ToDouble(dr["GuaranteeAmount"]);
                obj.Commercial.ExpiryDate = LANRERIAConvert.ToDateTimeString(dr["ExpiryDate"]);
                obj.Commercial.CreditLimit = LANRERIAConvert.ToDouble(dr["CreditLimit"]);
                // CreditDaysBasedOn and CreditLimitBasedOn are enums that sit alongside the
                // numeric credit values. This mapping only copies them and does not apply them.
                obj.Commercial.CreditDaysBasedOn = (LANRERIACreditDaysBasedOn)LANRERIAConvert.ToInt32(dr["CreditDaysBasedOn"]);
                obj.Commercial.MaxCredit = LANRERIAConvert.ToDouble(dr["MaxCredit"]);
                obj.Commercial.CreditDays = LANRERIAConvert.ToInt32(dr["CreditDays"]);
                obj.Commercial.GracePeriod = LANRERIAConvert.ToInt32(dr["GracePeriod"]);
                obj.Commercial.Interest = LANRERIAConvert.ToDouble(dr["Interest"]);
                obj.Commercial.CreditLimitBasedOn = (LANRERIACreditLimitBasedOn)LANRERIAConvert.ToInt32(dr["CreditLimitBasedOn"]);

                #endregion Commercial

                #region Statutory

                // Statutory fields begin here. The GST category is read from the lowercase
                // gst_category column.
                obj.Statutory.CINNo = LANRERIAConvert.ToString(dr["CINNo"]);
                obj.Statutory.PANNo = LANRERIAConvert.ToString(dr["PANNo"]);
                obj.Statutory.GSTCategory = (LANRERIAPartyGSTCategory)LANRERIAConvert.ToInt32(dr["gst_category"]);
                obj.Statutory.TDSApplicable = LANRERIAConvert.ToBoolean(dr["TDSApplicable"]);
                obj.Statutory.TCSApplicable = LANRERIAConvert.ToBoolean(dr["TCSApplicable"]);
                obj.Statutory.WCTApplicable = LANRERIAConvert.ToBoolean(dr["WCTApplicable"]);
                obj.Statutory.ESI_PFApplicable = LANRERIAConvert.ToBoolean(dr["ESI_PFApplicable"]);
                obj.Statutory.GSTIN = LANRERIAConvert.ToString(dr["GSTIN"]);
                // Distance is read as an integer.
                obj.Statutory.Distance = LANRERIAConvert.ToInt32(dr["Distance"]);
                obj.Statutory.GSTEffectiveFrom = LANRERIAConvert.ToDateTimeString(dr["GSTEffectiveFrom"]);
                // TDSSection gets both its ID and its name from the row.
                obj.Statutory.TDSSection.SetValue(LANRERIAConvert.ToString(dr["TDSSectionID"]), LANRERIAConvert.ToString(dr["TDSSection"]));

                #endregion Statutory

                #region POS

                // POS fields begin here, and most of them are enum casts from integer columns.
                obj.POS.Gender = (LANRERIAGender)LANRERIAConvert.ToInt32(dr["Gender"]);
                obj.POS.IDProof = (FCAIDProof)LANRERIAConvert.ToInt32(dr["IDProof"]);
                obj.POS.MaritalStatus = (LANRERIAMaritalStatus)LANRERIAConvert.ToInt32(dr["MaritalStatus"]);
                obj.POS.Occupation = (LANRERIAOccupation)LANRERIAConvert.ToInt32(dr["Occupation"]);
                obj.POS.PreferredAddress = (LANRERIAPreferredAddress)LANRERIAConvert.ToInt32(dr["PreferredAddress"]);
                obj.POS.ResidentStatus =  (LANRERIAResidentStatus)LANRERIAConvert.ToInt32(dr["ResidentStatus"]);
                obj.POS.FatherName = LANRERIAConvert.ToString(dr["FatherName"]);
                obj.POS.DateOfBirth = LANRERIAConvert.ToDateTimeString(dr["DateOfBirth"]);
                obj.POS.Anniversary = LANRERIAConvert.ToDateTimeString(dr["Anniversary"]);
                obj.POS.CompanyName = LANRERIAConvert.ToString(dr["CompanyName"]);
                // Nationality is filled with only an id, taken from the Nationality column itself.
                obj.POS.Nationality.id = LANRERIAConvert.ToString(dr["Nationality"]);
                // BodyCurve is read from the POSCurve column.
                obj.POS.BodyCurve = (LANRERIABodyCurve)LANRERIAConvert.ToInt32(dr["POSCurve"]);
                // SetValue is given the POSCardType and POSCardNo columns as its two arguments.
                obj.POS.POSCardType.SetValue(LANRERIAConvert.ToString(dr["POSCardType"]), LANRERIAConvert.ToString(dr["POSCardNo"]));
                
                
                obj.POS.PaymentMode = LANRERIAConvert.ToString(dr["PaymentMode"]);
                
                #endregion POS

                #region ContactPerson

                // This second query reuses ds and strErrorInfo. It replaces any text the mapping
                // calls left in strErrorInfo, so only this query's error decides the next check.
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstBusinessPartnerCP, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);
                // A failing contact-person query discards the object built so far and returns
                // null.
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;

                // Unlike the main query, an invalid or empty contact dataset is not an error. The
                // partner is simply returned with no contacts added.
                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    // One LANRERIAWebContactPersonInfo is built per row, and rows are added in the
                    // order the query returns them.
                    foreach (DataRow drContactPerson in ds.Tables[0].Rows)
                    {
                        LANRERIAWebContactPersonInfo contactPersonInfo = new LANRERIAWebContactPersonInfo();
                        contactPersonInfo.ID = LANRERIAConvert.ToString(drContactPerson["ID"]);
                        contactPersonInfo.Name = LANRERIAConvert.ToString(drContactPerson["Name"]);
                        contactPersonInfo.Designation = LANRERIAConvert.ToString(drContactPerson["Designation"]);
                        contactPersonInfo.Address.Address1 = LANRERIAConvert.ToString(drContactPerson["Address1"]);
                        contactPersonInfo.Address.Address2 = LANRERIAConvert.ToString(drContactPerson["Address2"]);
                        contactPersonInfo.Address.Address3 = LANRERIAConvert.ToString(drContactPerson["Address3"]);
                        // Contact addresses use SetValue for city, state and country. Their
                        // columns are CityName, StateName and CountryName, unlike the main row's
                        // City, State and Country.
                        contactPersonInfo.Address.City.SetValue(LANRERIAConvert.ToString(drContactPerson["CityID"]), LANRERIAConvert.ToString(drContactPerson["CityName"]));
                        contactPersonInfo.Address.State.SetValue(LANRERIAConvert.ToString(drContactPerson["StateID"]), LANRERIAConvert.ToString(drContactPerson["StateName"]));
                        contactPersonInfo.Address.Country.SetValue(LANRERIAConvert.ToString(drContactPerson["CountryID"]), LANRERIAConvert.ToString(drContactPerson["CountryName"]));
                        // The contact PIN is read from the Pin column, with that casing.
                        contactPersonInfo.Address.PIN = LANRERIAConvert.ToString(drContactPerson["Pin"]);
                        contactPersonInfo.Address.Cell = LANRERIAConvert.ToString(drContactPerson["CellNo"]);
                        contactPersonInfo.Address.Phone = LANRERIAConvert.ToString(drContactPerson["PhoneNo"]);
                        contactPersonInfo.Address.Fax = LANRERIAConvert.ToString(drContactPerson["Fax"]);
                        contactPersonInfo.Address.Email = LANRERIAConvert.ToString(drContactPerson["Email"]);
                        // IsDefault is copied for each row as it stands. Nothing here counts or
                        // limits how many contacts are marked default.
                        contactPersonInfo.IsDefault = LANRERIAConvert.ToBoolean(drContactPerson["IsDefault"]);
                        obj.ContactPersonDetail.Add(contactPersonInfo);
                    }
                }

                #endregion ContactPerson

                #endregion Sub Master Data

                #region Footer

                // This runs last, after CommonInfo.ID has been set. Its error text is checked like
                // a query error, so a failure here also discards the whole object.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(apiData, obj.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo)) return null;

                #endregion Footer

                return obj;


            }
            catch
            {
                // The bare catch covers any exception, including a missing column or a failed
                // conversion, and returns null. strErrorInfo keeps whatever value it held when the
                // exception was thrown.
                return null;
            }
        }
    }
}
