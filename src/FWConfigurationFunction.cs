/*
 * Reads, assembles and saves company master records kept in the server's configured company
 * database. Display_CompanyInfo and GetCompanyInfo run the same company query and the same chain
 * of gates before mapping the first result row into JSON: query error, missing data set, empty
 * result, blank DBName, a database-existence check through IsDataBaseExists, and a user permission
 * check through IsPermittedCompany. GetCompanyInfo also works out the current accounting year from
 * the book period and reads the user's default division and branch. Save_CompanyInfo enforces the
 * licence limit, writes the master row and, for a new company, then runs a statement that creates
 * its data database. Failures come back as ServerError or InvalidInput return objects, and caught
 * exceptions are turned into such objects too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using LANRERIAIntUtility;
namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
        /// <summary>
        /// Builds the full master view (basic, statutory, book period, logo) for editing, and
        /// returns it serialized in JsonDataTable of an OK result.
        /// </summary>
        internal static LANRERIAServiceRetObject Display_CompanyInfo( APIExtendedData apiData, string ID)
        {
            string strErrorInfo = string.Empty;
                // Starts as a ServerError placeholder; only the success path replaces its state,
                // through ReturnOK.
                LANRERIAServiceRetObject lanreriaRet = new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, "Error");
                try
                {
                    // The company database name is both the query target and the text appended to
                    // the "Error in query" and "Invalid CompanyID" messages below.
                    string strCompanyDetail = LANRERIAWebServerConfiguration.GetCompanyDBName();
                    // Parameter order (company id, then user id) must match the positions
                    // SelectCompanyDetailforCompany expects.
                    object[] InputPara = new object[] { ID, apiData.user_id };
                    DataSet dsCompanyDetail = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectCompanyDetailforCompany, strCompanyDetail, InputPara, false, out strErrorInfo);
                    // Error text is checked before the data set, so a reported query error wins
                    // even if a data set also came back; only this branch is passed through
                    // ReturnWithQuery.
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return FWUtilityFunction.ReturnWithQuery( new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, strErrorInfo));                       
                    }
                    else if (dsCompanyDetail == null)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, string.Format("Error in query SelectCompanyDetailforCompany " + strCompanyDetail));                        
                    }
                    else if (LANRERIAValidateData.IsNotValidDataSet(dsCompanyDetail))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, string.Format("Invalid CompanyID " + strCompanyDetail));                        
                    }

                    // Only the first row is read; any further rows the query returns are ignored.
                    DataRow drCompany = dsCompanyDetail.Tables[0].Rows[0];
                    // The database name must be a valid string before its existence is checked, so
                    // IsDataBaseExists is never asked about a blank name.
                    if (!LANRERIAValidateData.IsValidString(drCompany["DBName"]))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, string.Format("DBName is empty for company"));                        
                    }

                    // strErrorInfo is reused here; when the check fails the returned message names
                    // the database, and the error text from the check is not part of it.
                    if (!IsDataBaseExists(LANRERIAConvert.ToString(drCompany["DBName"]), out strErrorInfo))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, string.Format("DB does not exists: {0}", LANRERIAConvert.ToString(drCompany["DBName"])));                        
                    }

                    // The permission check takes the company id from apiData, not the ID argument,
                    // so it asks whether the caller's own company is in the user's list.
                    if (!IsPermittedCompany(apiData.company_id, apiData.user_id, out strErrorInfo))// check to company is permitted for user
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, "Not permitted for the company");                        
                    }
                    // Property names do not always match column names, for example PrintName comes
                    // from PrnHeader, Localization from LCountry and PANNo from PAN, so renaming a
                    // column means changing this mapping.
                    FCANCompanyMasterInfo companyInfo = new FCANCompanyMasterInfo();
                    companyInfo.Basic.ID = LANRERIAConvert.ToString(drCompany["ID"]);
                    companyInfo.Basic.Name = LANRERIAConvert.ToString(drCompany["CompanyName"]);
                    companyInfo.Basic.PrintName = LANRERIAConvert.ToString(drCompany["PrnHeader"]);
                    companyInfo.Basic.Alias = LANRERIAConvert.ToString(drCompany["Alias"]);
                    companyInfo.Basic.Address1 = LANRERIAConvert.ToString(drCompany["Address1"]);
                    companyInfo.Basic.Address2 = LANRERIAConvert.ToString(drCompany["Address2"]);
                    companyInfo.Basic.Address3 = LANRERIAConvert.ToString(drCompany["Address3"]);
                    companyInfo.Basic.DBName = LANRERIAConvert.ToString(drCompany["DBName"]);
                    // The stored integer is cast straight to LANRERIAYesNo, so the column must
                    // hold values that the enum defines.
                    companyInfo.Basic.DivisionApplicable = (LANRERIAYesNo)LANRERIAConvert.ToInt(drCompany["DivisionApplicable"]);
                    companyInfo.Basic.Localization = LANRERIAConvert.ToInt32(drCompany["LCountry"]);
                    companyInfo.Basic.City = LANRERIAConvert.ToString(drCompany["CityName"]);
                    companyInfo.Basic.Country = LANRERIAConvert.ToString(drCompany["CountryName"]);
                    companyInfo.Basic.State = LANRERIAConvert.ToString(drCompany["StateName"]);
                    companyInfo.Basic.CountryID = LANRERIAConvert.ToInt(drCompany["CountryID"]);
                    companyInfo.Basic.StateID = LANRERIAConvert.ToInt(drCompany["StateID"]);
                    companyInfo.Basic.PIN = LANRERIAConvert.ToString(drCompany["PIN"]);
                    companyInfo.Basic.Phone = LANRERIAConvert.ToString(drCompany["PhoneNo"]);
                    companyInfo.Basic.Cell = LANRERIAConvert.ToString(drCompany["CellNo"]);
                    companyInfo.Basic.HomePage = LANRERIAConvert.ToString(drCompany["HomePage"]);
                    companyInfo.Basic.Email = LANRERIAConvert.ToString(drCompany["Email"]);
                    companyInfo.Basic.FAX = LANRERIAConvert.ToString(drCompany["FaxNo"]);
                    //statutory    
                    companyInfo.Statutory.BusiNature = LANRERIAConvert.ToString(drCompany["BusiNature"]);
                    companyInfo.Statutory.EcoActCode = LANRERIAConvert.ToString(drCompany["EcoActCode"]);
                    companyInfo.Statutory.ExempNo = LANRERIAConvert.ToString(drCompany["ExempNo"]);
                    companyInfo.Statutory.PANAssessOfficer = LANRERIAConvert.ToString(drCompany["PANAssessOfficer"]);
                    companyInfo.Statutory.PANCircle = LANRERIAConvert.ToString(drCompany["PANCircle"]);
                    companyInfo.Statutory.PANNo = LANRERIAConvert.ToString(drCompany["PAN"]);                    
                    companyInfo.Statutory.PANWard = LANRERIAConvert.ToString(drCompany["PANWard"]);
                    companyInfo.Statutory.TAN = LANRERIAConvert.ToString(drCompany["TAN"]);
                    companyInfo.Statutory.TDSPerson = LANRERIAConvert.ToString(drCompany["TDSPerson"]);
                    // The customs fields are read from columns prefixed with Custom, and
                    // ManfacturerCode is read from MftCode.
                    companyInfo.Statutory.GreenCard = LANRERIAConvert.ToString(drCompany["CustomGreenCard"]);
                    companyInfo.Statutory.LicenceNo= LANRERIAConvert.ToString(drCompany["CustomLicNo"]);
                    companyInfo.Statutory.SecBondNo= LANRERIAConvert.ToString(drCompany["CustomSecBondNo"]);
                    companyInfo.Statutory.WHLicNo= LANRERIAConvert.ToString(drCompany["CustomWHLicNo"]);
                    companyInfo.Statutory.ManfacturerCode= LANRERIAConvert.ToString(drCompany["MftCode"]);
                    companyInfo.Statutory.ESINo = LANRERIAConvert.ToString(drCompany["ESINo"]);
                    companyInfo.Statutory.EstCode = LANRERIAConvert.ToString(drCompany["EstCode"]);
                    companyInfo.Statutory.PFNo = LANRERIAConvert.ToString(drCompany["PFNo"]);
                    //for bookperiod
                    companyInfo.Basic.BookPeriodFrom = LANRERIAConvert.ToDateTimeString(drCompany["BookPerFrom"]);
                    companyInfo.Basic.BookPeriodTo = LANRERIAConvert.ToDateTimeString(drCompany["BookPerTo"]);
                    // The `as` cast yields null when the column holds DBNull or anything other
                    // than a byte array.
                    companyInfo.Basic.image = LANRERIAConvert.ToBase64String(drCompany["LogoImage"] as byte[]);

                    lanreriaRet.JsonDataTable = LANRERIAConvert.ClassToJson(companyInfo);
                    return LANRERIAWebGenericFunction.ReturnOK(lanreriaRet);
                }
                catch (Exception e)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, "Exception: " + e.Message);
                }


        }
        /// <summary>
        /// Returns the lighter session view of a company, with the current accounting year,
        /// permission and report periods and the user's default division and branch. It passes the
        /// same gates as Display_CompanyInfo first.
        /// </summary>
        internal static LANRERIAServiceRetObject GetCompanyInfo( APIExtendedData apiData, string CompanyID)
        {
            string strErrorInfo = string.Empty;
                
            LANRERIAServiceRetObject lanreriaRet = new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, "Error");
           try
           {
                    string strCompanyDetail = LANRERIAWebServerConfiguration.GetCompanyDBName();
                    object[] InputPara = new object[] { CompanyID, apiData.user_id };
                    DataSet dsCompanyDetail = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectCompanyDetailforCompany, strCompanyDetail, InputPara, false, out strErrorInfo);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, strErrorInfo));
                    }
                    else if (dsCompanyDetail == null)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, string.Format("Error in query SelectCompanyDetailforCompany " + strCompanyDetail));
                    }
                    else if (LANRERIAValidateData.IsNotValidDataSet(dsCompanyDetail))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, string.Format("Invalid CompanyID " + strCompanyDetail));
                    }

                    DataRow drCompany = dsCompanyDetail.Tables[0].Rows[0];
                    if (!LANRERIAValidateData.IsValidString(drCompany["DBName"]))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, string.Format("DBName is empty for company"));
                    }

                    if (!IsDataBaseExists(LANRERIAConvert.ToString(drCompany["DBName"]), out strErrorInfo))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, string.Format("DB does not exists: {0}", LANRERIAConvert.ToString(drCompany["DBName"])));
                    }

                    if (!IsPermittedCompany(apiData.company_id, apiData.user_id, out strErrorInfo))// check to company is permitted for user
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, "Not permitted for the company");
                    }
                    FCANCompanyInfo companyInfo = new FCANCompanyInfo();
                    companyInfo.Name = LANRERIAConvert.ToString(drCompany["CompanyName"]);
                    companyInfo.Email = LANRERIAConvert.ToString(drCompany["Email"]);
                    // DivisionApplicable is true only when the stored value is exactly 1; any
                    // other number counts as false.
                    companyInfo.DivisionApplicable = LANRERIAConvert.ToInt32(drCompany["DivisionApplicable"]) == 1;
                    companyInfo.StateISID = LANRERIAConvert.ToInt(drCompany["StateID"]);
                    companyInfo.BookPeriod.from_period = LANRERIAConvert.ToDateTimeString(drCompany["BookPerFrom"]);
                    companyInfo.BookPeriod.to_period = LANRERIAConvert.ToDateTimeString(drCompany["BookPerTo"]);
                    // The book period strings are parsed back to DateTime so the loop below can
                    // step through financial-year windows.
                    DateTime from_Period_Book = LANRERIAConvert.ToDateTimeFromString(companyInfo.BookPeriod.from_period);
                    DateTime to_Period_Book = LANRERIAConvert.ToDateTimeFromString(companyInfo.BookPeriod.to_period);
                    DateTime fromFY = from_Period_Book;
                    // Today is cut to midnight so it compares cleanly with window ends, which are
                    // also at midnight, and the last day of a window still matches.
                    DateTime dtToday = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0); // for not take time factor
                    // Walks consecutive windows from the book start until one contains today or
                    // the start passes the book end. If none matches, AccountingPeriod is left
                    // unset. Example: book 1 Apr 2022 to 31 Mar 2025 with today 10 Aug 2024 gives
                    // the windows 2022-04-01..2023-03-31 and 2023-04-01..2024-03-31, and matches
                    // the third, 2024-04-01..2025-03-31.
                    while (fromFY <= to_Period_Book)
                    {
                        // The initial value is always overwritten by one of the three branches.
                        DateTime minFY = LANRERIAConvert.DBMinimumDate;
                        if (fromFY.Month == 4 || fromFY.Month == 1) // start - 1 April or 1 January
                        {
                            // One full year from the start day, for example 1 Apr 2023 gives 31
                            // Mar 2024 and 1 Jan 2024 gives 31 Dec 2024. Only the month is tested,
                            // so a 15 April start ends on 14 April of the next year.
                            minFY = fromFY.AddYears(1).AddDays(-1); // Yearly
                        }
                        else if (fromFY.Month == 2 || fromFY.Month == 3)
                        {
                            // A short window closing at the coming 31 March, for example 10 Feb
                            // 2024 gives 31 Mar 2024, so the next window starts on 1 April.
                            minFY = new DateTime(fromFY.Year, 03, 31); // if month is 2 or 3 then 31 March of same year
                        }
                        else
                        {
                            // For example 1 Oct 2023 gives 31 Mar 2024.
                            minFY = new DateTime(fromFY.Year + 1, 03, 31); // if month is between 5 and 12 then  31 march or next year
                        }

                        // The window end is not clipped to the book end, so the reported
                        // accounting period can run past to_Period_Book.
                        if (fromFY <= dtToday && dtToday <= minFY)
                        {
                            companyInfo.AccountingPeriod.from_period = LANRERIAConvert.ToDateTimeString(fromFY);
                            companyInfo.AccountingPeriod.to_period = LANRERIAConvert.ToDateTimeString(minFY);
                            break;
                        }

                        // The next window starts the day after this one ends, so windows never
                        // overlap or leave gaps.
                        fromFY = minFY.AddDays(1);
                    }

                    // Permission and report periods are copied as stored, with no derivation.
                    companyInfo.PermissionPeriod.from_period = LANRERIAConvert.ToDateTimeString(drCompany["PermissionPerFrom"]);
                    companyInfo.PermissionPeriod.to_period = LANRERIAConvert.ToDateTimeString(drCompany["PermissionPerTo"]);
                    companyInfo.ReportPeriod.from_period = LANRERIAConvert.ToDateTimeString(drCompany["ReportFrom"]);
                    companyInfo.ReportPeriod.to_period = LANRERIAConvert.ToDateTimeString(drCompany["ReportTo"]);

                    // This query runs against the caller's own database (apiData.db_name), not the
                    // company database, and passes the user id for both parameters.
                    DataSet dsDefaultDivisionInfo = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetLoginOtherInfo, apiData.db_name, new object[] { apiData.user_id, apiData.user_id }, false, out strErrorInfo);
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, strErrorInfo));                        
                    }
                    else if (!LANRERIAValidateData.IsNotValidDataSet(dsDefaultDivisionInfo))
                    {
                        // Rows are told apart by their Type. If several rows share a type, the
                        // last one read wins because SetValue overwrites.
                        foreach (DataRow dr in dsDefaultDivisionInfo.Tables[0].Rows)
                        {
                            if (LANRERIAConvert.ToInt32(dr["Type"]) == UserWiseSetup.COMPANY.GetHashCode())
                            {
                                companyInfo.DefaultDivision.SetValue(LANRERIAConvert.ToString(dr["ControlValue"]), LANRERIAConvert.ToString(dr["DivisionName"]));
                            }
                            else if (LANRERIAConvert.ToInt32(dr["Type"]) == UserWiseSetup.BRANCH.GetHashCode())
                            {
                                companyInfo.DefaultBranch.SetValue(LANRERIAConvert.ToString(dr["ControlValue"]), LANRERIAConvert.ToString(dr["BranchName"]));
                            }
                        }
                    }
                    // When divisions do not apply, or no valid division GUID was found, the id
                    // falls back to the combined-division constant. Only the id is replaced; any
                    // name set above stays.
                    if (!LANRERIAValidateData.IsValidGUID(companyInfo.DefaultDivision.id)||!companyInfo.DivisionApplicable)
                    {
                        companyInfo.DefaultDivision.id=LANRERIAGuidConstants.DefCombinedDivisionID.ToString();
                    }

                    lanreriaRet.JsonDataTable = LANRERIAConvert.ClassToJson(companyInfo);

                return LANRERIAWebGenericFunction.ReturnOK(lanreriaRet);
            }
            catch (Exception e)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, "Exception: " + e.Message);
            }

        }

        /// <summary>
        /// Inserts a new company (new_mode true) or updates an existing one. A new company also
        /// needs a free licence slot and gets its data database created.
        /// </summary>
        internal static LANRERIAServiceRetObject Save_CompanyInfo(FCANCompanyMasterInfo companyInfo, bool new_mode)
        {
            if (companyInfo == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: companyInfo");
            }
            LANRERIAServiceRetObject lanreriaRet = new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, "Error");
            try
            {
                // The extended data is read with lanreriaRet passed in, and on null that same
                // object is returned, so whatever state it holds then reaches the caller.
                APIExtendedData apiData = APIExtendedData.GetExtendedData(lanreriaRet);
                if (apiData == null)
                {
                    return lanreriaRet;
                }

                int noofcompanies = 0;
                string strErrorInfo = string.Empty;
                string strCompanyDetail = LANRERIAWebServerConfiguration.GetCompanyDBName();
                object[] InputPara = new object[] { };
                // Counts existing companies. If the query returns no valid data set, the count
                // stays 0 and the licence check below passes.
                DataSet dsNoofCompany = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectNoOfDistinctCompanies, strCompanyDetail, InputPara, false, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, strErrorInfo));                    
                }
                else if (!LANRERIAValidateData.IsNotValidDataSet(dsNoofCompany))
                {
                    noofcompanies = LANRERIAConvert.ToInt32(dsNoofCompany.Tables[0].Rows[0]["NoOfCompanies"]);
                }
                // Applies only to new companies. For example, with a licence maximum of 5 and 5
                // existing companies, 5 <= 5 refuses the save; updates are never limited.
                if (new_mode && LANRERIAWebLicenseConfiguration.GetLicenseMaxCompanies() <= noofcompanies)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, LANRERIAResourceUtility.GetStringValue("Save_CompanyInfo", "MsgYouCannotCreateNewCompanyAsMaximumLicensesExceeded", StringType.Message.ToString()));                    
                }


                List<SetDataInfo> dataInfo = new List<SetDataInfo>();
                string strInput = string.Empty;
                // The positions must match the placeholders of both SaveCompanyMaster and
                // UpdateCompanyMaster. PrintName falls back to Name when blank, and the twelve
                // empty strings after EcoActCode fill the slots named in their comments.
                QueryParamML[] para = new QueryParamML[]
                {
                new QueryParamML(ParamTypeML.WString, companyInfo.Basic.ID, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Basic.Name, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Basic.DBName, 0),
                new QueryParamML(ParamTypeML.String,companyInfo.Basic.Alias, 0),
                new QueryParamML(ParamTypeML.String, string.IsNullOrWhiteSpace(companyInfo.Basic.PrintName) ? companyInfo.Basic.Name : companyInfo.Basic.PrintName, 0),
                new QueryParamML(ParamTypeML.Integer,companyInfo.Basic.Localization, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Basic.Address1, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Basic.Address2, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Basic.Address3, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Basic.City, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Basic.PIN, 0),
                new QueryParamML(ParamTypeML.Integer, companyInfo.Basic.StateID, 0),
                new QueryParamML(ParamTypeML.Integer, companyInfo.Basic.CountryID, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Basic.Phone, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Basic.Cell, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Basic.FAX, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Basic.Email, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Basic.HomePage, 0),
                new QueryParamML(ParamTypeML.DateTime, companyInfo.Basic.BookPeriodFrom, 0),
                new QueryParamML(ParamTypeML.DateTime, companyInfo.Basic.BookPeriodTo, 0),
                new QueryParamML(ParamTypeML.Integer, companyInfo.Basic.DivisionApplicable.GetHashCode(), 0),

                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.PANNo, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.PANCircle, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.PANWard, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.PANAssessOfficer, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.TAN, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.TDSPerson, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.ExempNo, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.BusiNature, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.EcoActCode, 0),
                new QueryParamML(ParamTypeML.String, string.Empty, 0), // COD
                new QueryParamML(ParamTypeML.String, string.Empty, 0), // C
                new QueryParamML(ParamTypeML.String, string.Empty, 0), // ExD
                new QueryParamML(ParamTypeML.String, string.Empty, 0), // ExE
                new QueryParamML(ParamTypeML.String, string.Empty, 0), // ExF
                new QueryParamML(ParamTypeML.String, string.Empty, 0), // ExW
                new QueryParamML(ParamTypeML.String, string.Empty, 0), // MedE
                new QueryParamML(ParamTypeML.String, string.Empty, 0), // MedNeE
                new QueryParamML(ParamTypeML.String, string.Empty, 0), // Stax
                new QueryParamML(ParamTypeML.String, string.Empty, 0), //GST1
                new QueryParamML(ParamTypeML.String, string.Empty, 0), // Int1
                new QueryParamML(ParamTypeML.String, string.Empty, 0), // ExpCust

                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.ManfacturerCode, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.LicenceNo, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.SecBondNo, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.WHLicNo, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.GreenCard, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.EstCode, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.ESINo, 0),
                new QueryParamML(ParamTypeML.String, companyInfo.Statutory.PFNo, 0),

                new QueryParamML(ParamTypeML.Image, System.Convert.FromBase64String(LANRERIAConvert.ToString(companyInfo.Basic.image)), 0)
                };
                // Updates write only the master row; no database is created.
                if (!new_mode)
                {

                    dataInfo.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.UpdateCompanyMaster, para));
                } 
                else
                {
                    dataInfo.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveCompanyMaster, para));

                    // Without a DBPath the plain CreateDataDB statement is used; with one, the
                    // variant that also takes the path. The text is only built here and runs after
                    // the master row is saved.
                    if (string.IsNullOrWhiteSpace(companyInfo.Basic.DBPath))
                    {
                        strInput = FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.CreateDataDB, companyInfo.Basic.DBName);
                    }
                    else
                    {
                            strInput = FCADBQueries.GetQuery(FCADBQueries.LANRERIASetQuerySubType.CreateDataDBWithPath, companyInfo.Basic.DBName, companyInfo.Basic.DBPath);
                    }
                }
                // The master row is written first, so a failure here stops the save before any
                // database is created.
                lanreriaRet = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, dataInfo));
                if (lanreriaRet.ReturnCode != LANRERIAServiceError.OK)
                {
                        // On failure the returned object carries strErrorInfo, not the error from
                        // the SetData result.
                        return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, strErrorInfo));
                }
                else if (new_mode)
                {
                    // The prepared create-database text is passed as a single NoEval parameter to
                    // SaveMiscQuery. If this step fails, the master row from the previous step
                    // stays in place, since nothing here undoes it.
                    lanreriaRet = LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveMiscQuery, new QueryParamML[] { new QueryParamML(ParamTypeML.NoEval, strInput,0) }));
                    if (lanreriaRet.ReturnCode != LANRERIAServiceError.OK) { return FWUtilityFunction.ReturnWithQuery(lanreriaRet); }
                }

                // The cached company information is cleared only on success, so later reads load
                // the saved values.
                LANRERIAWebServiceStaticData.ClearCompanyInfo(apiData);//for clearing company information in cache
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, strErrorInfo));
            }
            catch (Exception ex)
            {
                // Any exception, such as a FormatException from FromBase64String when the logo is
                // not valid Base64, is returned with its message instead of propagating.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ServerError, "API: Save_CompanyInfo " + Environment.NewLine + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Returns true only when the query reports no error and returns a valid data set. Both a
        /// query error and an empty result give false, and the caller can tell them apart by
        /// strErrorInfo.
        /// </summary>
        internal static bool IsDataBaseExists(string dbNameToCheck, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // The name is sent as a query parameter to SelectAllDBNamefromServer, which is run
            // against the company database.
            DataSet dsAllDBNames = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectAllDBNamefromServer, LANRERIAWebServerConfiguration.GetCompanyDBName(), new object[] { dbNameToCheck }, false, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return false;
            }
            else if (LANRERIAValidateData.IsNotValidDataSet(dsAllDBNames))
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Returns true when companyID appears among the companies listed for userID. Invalid
        /// GUIDs, query errors and an empty list all give false.
        /// </summary>
        internal static bool IsPermittedCompany(string companyID, string userID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // Both ids must pass the GUID check before any query runs; this path leaves
            // strErrorInfo empty.
            if (!LANRERIAValidateData.IsValidGUID(companyID) || !LANRERIAValidateData.IsValidGUID(userID))
            {
                return false;
            }


            object[] InputPara = new object[] { userID };
            DataSet dsCompany = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetCompanyListforUser, LANRERIAWebServerConfiguration.GetCompanyDBName(), InputPara, false, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return false;
            }
            else if (LANRERIAValidateData.IsNotValidDataSet(dsCompany))
            {
                return false;
            }

            // The id is placed inside a DataTable filter expression. One or more matching rows all
            // count as permitted.
            DataRow[] ArrangedCompanies = dsCompany.Tables[0].Select("ID = '" + companyID + "'");
            if (ArrangedCompanies.Length == 0)
            {
                return false;
            }
            return true;
            
        }
        /// <summary>
        /// Reads the lock periods of a division as date-time string pairs. It returns null on a
        /// query error and an empty list when there are no rows, so callers must handle both cases.
        /// </summary>
        private static List<LANRERIAPeriodString> LoadLockPeriodInDivision(string division_id, out string strErrorInfo)
        {
            object[] InputPara = new object[] { division_id };
            strErrorInfo = string.Empty;
            DataSet dsLockPeriod = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectLockPeriod, LANRERIAWebServerConfiguration.GetCompanyDBName(), InputPara, false, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }

            List<LANRERIAPeriodString> lanreriaList = new List<LANRERIAPeriodString>();
            // An invalid or empty data set is not treated as an error and yields the empty list.
            if (!LANRERIAValidateData.IsNotValidDataSet(dsLockPeriod))
            {
                foreach (DataRow dr in dsLockPeriod.Tables[0].Rows)
                {
                    LANRERIAPeriodString ps = new LANRERIAPeriodString();
                    ps.from_period = LANRERIAConvert.ToDateTimeString(dr["PeriodFrom"]);
                    ps.to_period = LANRERIAConvert.ToDateTimeString(dr["PeriodTo"]);
                    lanreriaList.Add(ps);
                }
            }
            return lanreriaList;
        }
    }
}
