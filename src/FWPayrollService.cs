/*
 * Serves read and write requests for payroll master data: ESI dispensaries, IT deductions, loan
 * schemes, shifts, late-in/early-out rules, leave, position types, employees and holidays. Every
 * operation first resolves the request context with APIExtendedData.GetExtendedData, passing in a
 * default Unknown/"Error" result that is returned unchanged in form if no context comes back. Save
 * operations null-check their input and then hand the context and input to FWPayrollFunction,
 * whose result is passed through ReturnWithQuery. Display operations either delegate to
 * FWPayrollFunction or query the context's db_name through LANRERIAWebDataUtility.GetData, map
 * rows onto info objects, and serialize them into JsonDataTable before ReturnOK. A non-blank
 * processMessage, an empty data set or a caught exception each ends the call with an error result
 * through ReturnWithQuery.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;

namespace SyreZa
{
    public partial class FWPayrollService : IFWPayrollInterface
    {
        #region ESIDispensary

        /// <summary>
        /// Loads one ESI dispensary by ID, fills the common master fields plus three address lines
        /// from the first row, then lets DisplayMasterCommon complete the common part. ID goes to
        /// the query as given, with no null check in this method.
        /// </summary>
        public LANRERIAServiceRetObject Display_ESIDispensaryMaster(string ID)
        {
            // Shared out channel for GetData and DisplayMasterCommon; a non-blank value after
            // either call is treated as failure and becomes the returned message.
            string processMessage = string.Empty;
            // Default error result. It is handed to GetExtendedData and returned as the failure
            // result when no context is obtained, so the caller never receives null.
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            try
            {
                // Supplies db_name for the query and the context object that DisplayMasterCommon
                // needs later; without it nothing below can run.
                APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);
                if (extData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObject);
                }

                // The single ID is the only query parameter; the two flags are passed exactly as
                // the other display queries in this class pass them.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayMstESIDispensaryByID, extData.db_name, new object[] { ID }, false, out processMessage, true);
                // Checked before the data set, so a query error is reported with its own text
                // instead of the generic "Data Not Exist".
                if (!string.IsNullOrWhiteSpace(processMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, processMessage));
                }

                // An invalid or empty data set is reported as Unknown with "Data Not Exist", not
                // as NoData the way Display_Holidays reports it.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Data Not Exist"));
                }

                // Only the first row is read; any further rows returned for the same ID are
                // ignored.
                DataRow dr = ds.Tables[0].Rows[0];

                LANRERIAWebESIDispensaryMasterInfo retObjectInfo = new LANRERIAWebESIDispensaryMasterInfo();

                retObjectInfo.CommonInfo.ID = LANRERIAConvert.ToString(dr["ID"]);
                retObjectInfo.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                // Code fills itself from the row, so the query must return whatever columns
                // Code.Display reads.
                retObjectInfo.CommonInfo.Code.Display(dr);
                retObjectInfo.CommonInfo.FLName = LANRERIAConvert.ToString(dr["FLName"]);
                retObjectInfo.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);
                retObjectInfo.Address1 = LANRERIAConvert.ToString(dr["Address1"]);
                retObjectInfo.Address2 = LANRERIAConvert.ToString(dr["Address2"]);
                retObjectInfo.Address3 = LANRERIAConvert.ToString(dr["Address3"]);

                // Runs after ID, Name, Code, FLName and Inactive are set, so it works on a
                // populated CommonInfo; an error it reports replaces the otherwise successful
                // result.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(extData, retObjectInfo.CommonInfo, out processMessage);

                if (!string.IsNullOrWhiteSpace(processMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, processMessage));
                }
                // The JSON is written only once every step succeeded, and ReturnOK marks the same
                // retObject that GetExtendedData received.
                retObject.JsonDataTable = LANRERIAConvert.ClassToJson(retObjectInfo);
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception e)
            {
                // Any exception in mapping or conversion, such as a missing column, is turned into
                // an Unknown result carrying the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, e.Message));
            }
        }
        #endregion

        #region IT Deduction

        /// <summary>
        /// Rejects a null info before any context lookup, so FWPayrollFunction never receives null;
        /// its result, success or failure, is passed through ReturnWithQuery unchanged in kind.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ITDeductionMaster(LANRERIAWebITDeductionMasterInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(info)}"));
            }
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            // This save path has no try/catch, so an exception from GetExtendedData or
            // FWPayrollFunction leaves the method instead of becoming an error result.
            APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);
            if (extData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObject);
            }

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_ITDeductionMaster(extData, info));
        }

        /// <summary>
        /// Reads only ID, Name, Section and SubSection; unlike the other masters it does not read
        /// Code, FLName or Inactive and does not call DisplayMasterCommon.
        /// </summary>
        public LANRERIAServiceRetObject Display_ITDeductionMaster(string ID)
        {
            string processMessage = string.Empty;
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            try
            {
                APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);
                if (extData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObject);
                }

                // Same query pattern as the other single-record displays, using the IT deduction
                // query with ID as the only parameter.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayITDeductionByID, extData.db_name, new object[] { ID }, false, out processMessage, true);
                if (!string.IsNullOrWhiteSpace(processMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, processMessage));
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Data Not Exist"));
                }

                // Only the first row is mapped.
                DataRow dr = ds.Tables[0].Rows[0];

                LANRERIAWebITDeductionMasterInfo retObjectInfo = new LANRERIAWebITDeductionMasterInfo();

                retObjectInfo.CommonInfo.ID = LANRERIAConvert.ToString(dr["ID"]);
                retObjectInfo.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                // The stored integers are cast straight to the enums; a C# enum cast accepts any
                // int, so a stored 7 becomes (ITSection)7 even with no matching member.
                retObjectInfo.Section = (ITSection)LANRERIAConvert.ToInt32(dr["Section"]);
                retObjectInfo.SubSection = (ITSubSection)LANRERIAConvert.ToInt32(dr["SubSection"]);

                retObject.JsonDataTable = LANRERIAConvert.ClassToJson(retObjectInfo);
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, e.Message));
            }
        }

        #endregion

        #region Loan Schemes

        /// <summary>
        /// Null-checks info, resolves context and delegates the whole save of a loan scheme to
        /// FWPayrollFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_LoanSchemes(LANRERIAWebLoanSchemesMasterInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(info)}"));
            }
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);
            if (extData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObject);
            }

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_LoanSchemes(extData, info));
        }

        /// <summary>
        /// Loads one loan scheme by ID with the full common fields, the loan limits and interest
        /// settings, then completes the common part through DisplayMasterCommon.
        /// </summary>
        public LANRERIAServiceRetObject Display_LoanSchemes(string ID)
        {
            string processMessage = string.Empty;
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            try
            {
                APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);
                if (extData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObject);
                }

                // ID is the only parameter of the loan scheme query.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayLoanSchemeByID, extData.db_name, new object[] { ID }, false, out processMessage, true);
                if (!string.IsNullOrWhiteSpace(processMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, processMessage));
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Data Not Exist"));
                }

                // Only the first row is mapped.
                DataRow dr = ds.Tables[0].Rows[0];

                LANRERIAWebLoanSchemesMasterInfo retObjectInfo = new LANRERIAWebLoanSchemesMasterInfo();

                retObjectInfo.CommonInfo.ID = LANRERIAConvert.ToString(dr["ID"]);
                retObjectInfo.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                retObjectInfo.CommonInfo.Code.Display(dr);
                retObjectInfo.CommonInfo.FLName = LANRERIAConvert.ToString(dr["FLName"]);
                retObjectInfo.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);

                // Amount, gross percentage and rate are read as doubles and the period as an
                // integer, each through LANRERIAConvert; the property and column name
                // GrossPercetage must stay spelled the same on both sides.
                retObjectInfo.MaxAmount = LANRERIAConvert.ToDouble(dr["MaxAmount"]);
                retObjectInfo.MaxPeriod = LANRERIAConvert.ToInt32(dr["MaxPeriod"]);
                retObjectInfo.GrossPercetage = LANRERIAConvert.ToDouble(dr["GrossPercetage"]);
                retObjectInfo.InterestRate = LANRERIAConvert.ToDouble(dr["InterestRate"]);
                // The stored integer is cast to LANRERIALoanInterestType without a range check.
                retObjectInfo.InterestType = (LANRERIALoanInterestType)(LANRERIAConvert.ToInt32(dr["InterestType"]));

                // Called only after all fields are set; a message it returns turns the call into
                // an error.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(extData, retObjectInfo.CommonInfo, out processMessage);

                if (!string.IsNullOrWhiteSpace(processMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, processMessage));
                }
                retObject.JsonDataTable = LANRERIAConvert.ClassToJson(retObjectInfo);
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, e.Message));
            }
        }

        #endregion

        #region Shift

        /// <summary>
        /// Null-checks info, resolves context and delegates the shift save to FWPayrollFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_Shift(LANRERIAWebShiftMasterInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(info)}"));
            }
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);
            if (extData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObject);
            }

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_Shift(extData, info));
        }

        /// <summary>
        /// Loads one shift by ID; work and break times are copied as strings, not parsed, and
        /// FLName and Inactive are not read for shifts.
        /// </summary>
        public LANRERIAServiceRetObject Display_Shift(string ID)
        {
            string processMessage = string.Empty;
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            try
            {
                APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);
                if (extData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObject);
                }

                // ID is the only parameter of the shift query.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayMstShiftByID, extData.db_name, new object[] { ID }, false, out processMessage, true);
                if (!string.IsNullOrWhiteSpace(processMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, processMessage));
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Data Not Exist"));
                }

                // Only the first row is mapped.
                DataRow dr = ds.Tables[0].Rows[0];

                LANRERIAWebShiftMasterInfo retObjectInfo = new LANRERIAWebShiftMasterInfo();

                retObjectInfo.CommonInfo.ID = LANRERIAConvert.ToString(dr["ID"]);
                retObjectInfo.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                retObjectInfo.CommonInfo.Code.Display(dr);
                // Start and end of work are kept exactly as text from the row, so any format check
                // happens elsewhere.
                retObjectInfo.SworkTime = LANRERIAConvert.ToString(dr["SworkTime"]);
                retObjectInfo.EWorkTime = LANRERIAConvert.ToString(dr["EWorkTime"]);

                // Three break windows, each a From/upto pair of strings; a shift with fewer breaks
                // gets whatever the row holds for the unused pairs.
                retObjectInfo.BreakFrom = LANRERIAConvert.ToString(dr["BreakFrom"]);
                retObjectInfo.Breakupto = LANRERIAConvert.ToString(dr["Breakupto"]);
                retObjectInfo.BreakFrom2 = LANRERIAConvert.ToString(dr["BreakFrom2"]);
                retObjectInfo.Breakupto2 = LANRERIAConvert.ToString(dr["Breakupto2"]);
                retObjectInfo.BreakFrom3 = LANRERIAConvert.ToString(dr["BreakFrom3"]);
                retObjectInfo.Breakupto3 = LANRERIAConvert.ToString(dr["Breakupto3"]);

                // Completes CommonInfo after the row fields are copied; its message, if any,
                // decides failure.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(extData, retObjectInfo.CommonInfo, out processMessage);

                if (!string.IsNullOrWhiteSpace(processMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, processMessage));
                }
                retObject.JsonDataTable = LANRERIAConvert.ClassToJson(retObjectInfo);
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, e.Message));
            }
        }
        #endregion

        #region Late In Early Out With Half Fullday Rule

        /// <summary>
        /// Null-checks info, resolves context and delegates saving of the late-in/early-out rule
        /// and its detail lines to FWPayrollFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_LateInEarlyOutRule(LANRERIAWebLateInEarlyOutInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(info)}"));
            }
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);

            if (extData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObject);
            }

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_LateInEarlyOutRule(extData, info));
        }

        /// <summary>
        /// Loads one late-in/early-out rule as a header with detail lines; a null ID is rejected
        /// before the try block and before any context lookup.
        /// </summary>
        public LANRERIAServiceRetObject Display_LateInEarlyOutRule(string ID)
        {

            if (ID == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(ID)}"));
            }

            string processMessage = string.Empty;
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            try
            {
                APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);
                if (extData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObject);
                }

                // The result holds the rule's rows; header values are taken from the first row and
                // every row is scanned for detail lines.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayMstLateRule, extData.db_name, new object[] { ID }, false, out processMessage, true);
                if (!string.IsNullOrWhiteSpace(processMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, processMessage));
                }

                // No rows means "Data Not Exist", so a rule is never returned with an empty
                // header.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Data Not Exist"));
                }

                LANRERIAWebLateInEarlyOutInfo retObjectInfo = new LANRERIAWebLateInEarlyOutInfo();

                DataRow dr = ds.Tables[0].Rows[0];

                // The ID is copied from the parameter rather than read from the row.
                retObjectInfo.CommonInfo.ID = ID;
                retObjectInfo.CommonInfo.Code.Display(dr);
                retObjectInfo.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);
                retObjectInfo.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
                // PointValue and AllowedPoints are doubles from the first row only.
                retObjectInfo.PointValue = LANRERIAConvert.ToDouble(dr["PointValue"]);
                retObjectInfo.AllowedPoints = LANRERIAConvert.ToDouble(dr["AllowedPoints"]);

                // All rows, the first included, are scanned; only rows whose Type is 1 become
                // detail lines, in row order. Example: rows with Type 1, 2, 1 give two detail
                // lines.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (LANRERIAConvert.ToInt32(row["Type"]) == 1)
                    {
                        LANRERIAWebLateInEarlyOutDetail RetobjectItem = new LANRERIAWebLateInEarlyOutDetail();
                        RetobjectItem.LateUpto = LANRERIAConvert.ToInt32(row["LateUpto"]);
                        // Points comes from the Nos_Point column as an integer, while the header's
                        // point values are doubles.
                        RetobjectItem.Points = LANRERIAConvert.ToInt32(row["Nos_Point"]);
                        retObjectInfo.Detail.Add(RetobjectItem);
                    }

                }
                // Runs after header and detail are built; a message from it discards the built
                // object and returns an error.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(extData, retObjectInfo.CommonInfo, out processMessage);

                if (!string.IsNullOrWhiteSpace(processMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, processMessage));
                }
                retObject.JsonDataTable = LANRERIAConvert.ClassToJson(retObjectInfo);
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, e.Message));
            }
        }

        #endregion

        #region Leave Master

        /// <summary>
        /// Null-checks info, resolves context and delegates the leave master save to
        /// FWPayrollFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_LeaveMaster(LANRERIAWebLeaveMasterInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(info)}"));
            }
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);
            if (extData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObject);
            }

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_LeaveMaster(extData, info));
        }

        /// <summary>
        /// Rejects a null ID, then lets FWPayrollFunction build the whole leave master object.
        /// </summary>
        public LANRERIAServiceRetObject Display_LeaveMaster(string ID)
        {
            if (ID == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(ID)}"));
            }

            string processMessage = string.Empty;
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            try
            {
                APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);
                if (extData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObject);
                }

                // The query and mapping happen inside FWPayrollFunction; here only a null result
                // is treated as failure.
                LANRERIAWebLeaveMasterInfo retObjectInfo = FWPayrollFunction.Display_LeaveMaster(extData, ID, out processMessage);

                // A null result is reported as InvalidInput naming ID, not as "Data Not Exist".
                if (retObjectInfo == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(ID)}"));
                }

                retObject.JsonDataTable = LANRERIAConvert.ClassToJson(retObjectInfo);
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, e.Message));
            }
        }

        #endregion

        #region Position Type

        /// <summary>
        /// Accepts the whole list of position types in one call; only a null list is rejected here,
        /// so an empty list is passed on to FWPayrollFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_PayPositionTypeMaster(List<LANRERIAWebPayPositionTypeMasterInfo> info_list)
        {
            if (info_list == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(info_list)}"));
            }
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);
            if (extData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObject);
            }

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_PayPositionTypeMaster(extData, info_list));
        }

        /// <summary>
        /// Takes no ID and returns every position type row as a JSON list.
        /// </summary>
        public LANRERIAServiceRetObject Display_PayPositionTypeMaster()
        {
            string processMessage = string.Empty;
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            try
            {
                APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);
                if (extData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObject);
                }

                // The position type query runs with an empty parameter array.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayMstPositionType, extData.db_name, new object[] { }, false, out processMessage, true);
                if (!string.IsNullOrWhiteSpace(processMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, processMessage));
                }

                // An empty result gives "Data Not Exist" rather than an empty JSON list.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Data Not Exist"));
                }

                List<LANRERIAWebPayPositionTypeMasterInfo> retObjectInfoList = new List<LANRERIAWebPayPositionTypeMasterInfo>();

                // The variable is reused, but a new instance is made on each pass, so each list
                // entry is a separate object.
                LANRERIAWebPayPositionTypeMasterInfo retObjectInfo = null;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    retObjectInfo = new LANRERIAWebPayPositionTypeMasterInfo();
                    retObjectInfo.ID = LANRERIAConvert.ToString(dr["ID"]);
                    retObjectInfo.Description = LANRERIAConvert.ToString(dr["Description"]);
                    // Each reference field is set from a paired ID and name column, so the query
                    // must return both columns for all twelve references.
                    retObjectInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]), LANRERIAConvert.ToString(dr["DivisionName"]));
                    retObjectInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]), LANRERIAConvert.ToString(dr["BranchName"]));
                    retObjectInfo.Department.SetValue(LANRERIAConvert.ToString(dr["DepartmentID"]), LANRERIAConvert.ToString(dr["DepartmentName"]));
                    retObjectInfo.SubDepartment.SetValue(LANRERIAConvert.ToString(dr["SubDepartmentID"]), LANRERIAConvert.ToString(dr["SubDepartmentName"]));
                    retObjectInfo.Designation.SetValue(LANRERIAConvert.ToString(dr["DesignationID"]), LANRERIAConvert.ToString(dr["DesignationName"]));
                    retObjectInfo.Category.SetValue(LANRERIAConvert.ToString(dr["CategoryID"]), LANRERIAConvert.ToString(dr["CategoryName"]));
                    retObjectInfo.Grade.SetValue(LANRERIAConvert.ToString(dr["GradeID"]), LANRERIAConvert.ToString(dr["GradeName"]));
                    retObjectInfo.Circle.SetValue(LANRERIAConvert.ToString(dr["CircleID"]), LANRERIAConvert.ToString(dr["CircleName"]));
                    retObjectInfo.Zone.SetValue(LANRERIAConvert.ToString(dr["ZoneID"]), LANRERIAConvert.ToString(dr["ZoneName"]));
                    retObjectInfo.Location.SetValue(LANRERIAConvert.ToString(dr["LocationID"]), LANRERIAConvert.ToString(dr["LocationName"]));
                    retObjectInfo.Qualification.SetValue(LANRERIAConvert.ToString(dr["QualificationID"]), LANRERIAConvert.ToString(dr["QualificationName"]));
                    retObjectInfo.Certification.SetValue(LANRERIAConvert.ToString(dr["CertificationID"]), LANRERIAConvert.ToString(dr["CertificationName"]));
                    // CTCMin and CTCMax are read as doubles; no check here that the minimum is not
                    // above the maximum.
                    retObjectInfo.CTCMin = LANRERIAConvert.ToDouble(dr["CTCMin"]);
                    retObjectInfo.CTCMax = LANRERIAConvert.ToDouble(dr["CTCMax"]);
                    retObjectInfoList.Add(retObjectInfo);
                }

                // The whole list is serialized at once, so one bad row ends the call in the catch
                // block and no rows are returned.
                retObject.JsonDataTable = LANRERIAConvert.ClassToJson(retObjectInfoList);
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, e.Message));
            }
        }
        #endregion

        #region Employee

        /// <summary>
        /// Null-checks info, resolves context and delegates the employee save to FWPayrollFunction.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_EmployeeMaster(LANRERIAWebEmployeeMasterInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(info)}"));
            }
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);
            if (extData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObject);
            }

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_EmployeeMaster(extData, info));
        }

        /// <summary>
        /// Rejects a null ID, then has FWPayrollFunction build the employee record as of the
        /// current time.
        /// </summary>
        public LANRERIAServiceRetObject Display_EmployeeMaster(string ID)
        {
            if (ID == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(ID)}"));
            }
            string processMessage = string.Empty;
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            try
            {
                APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);
                if (extData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObject);
                }

                // DateTime.Now is passed as the reference date, so the same ID can give different
                // results at different call times.
                LANRERIAWebEmployeeMasterInfo retObjectInfo = FWPayrollFunction.Display_EmployeeMaster(extData, ID, DateTime.Now, out processMessage);
                // Only a null result counts as failure here and is reported as "Data Not Exist".
                if (retObjectInfo == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Data Not Exist"));
                }

                retObject.JsonDataTable = LANRERIAConvert.ClassToJson(retObjectInfo);
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, e.Message));
            }
        }
        #endregion

        #region Holidays

        /// <summary>
        /// Saves the holiday list for one Year and StateID; only a null list is rejected, and Year
        /// and StateID are passed on unchecked.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_Holidays(int Year, string StateID, List<LANRERIAWebHolidayInfo> info_list)
        {
            if (info_list == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, $"InvalidInput: {nameof(info_list)}"));
            }

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);
            if (extData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObject);
            }
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_Holidays(extData, Year, StateID, info_list));
        }

        /// <summary>
        /// Lists holidays for the context's division, the given state and year.
        /// </summary>
        public LANRERIAServiceRetObject Display_Holidays(int Year, string StateID)
        {
            string processMessage = string.Empty;
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, "Error");

            try
            {
                APIExtendedData extData = APIExtendedData.GetExtendedData(retObject);

                if (extData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObject);
                }

                // Parameter order is division from the context, then StateID, then Year; the query
                // reads them by position, so this order must stay.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayHolidays, extData.db_name, new object[] {extData.division_id
                                                       ,StateID,Year  }, false, out processMessage, true);
                if (!string.IsNullOrWhiteSpace(processMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, processMessage));
                }

                // An empty result is reported as NoData with an empty message, unlike the "Data
                // Not Exist" text used by the other displays.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoData, ""));
                }

                List<LANRERIAWebHolidayInfo> retObjectInfoList = new List<LANRERIAWebHolidayInfo>();

                LANRERIAWebHolidayInfo retObjectInfo = null;
                // Each row becomes one holiday entry, in the order the query returns them.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    retObjectInfo = new LANRERIAWebHolidayInfo();

                    // Both dates are turned into strings by LANRERIAConvert before serialization.
                    retObjectInfo.DateFrom = LANRERIAConvert.ToDateTimeString(dr["FromDate"]);
                    retObjectInfo.DateTo = LANRERIAConvert.ToDateTimeString(dr["ToDate"]);
                    // The stored Type integer is cast to LANRERIAHolidaysType without a range
                    // check.
                    retObjectInfo.HolidaysType = (LANRERIAHolidaysType)LANRERIAConvert.ToInt32(dr["Type"]);
                    retObjectInfo.Description = LANRERIAConvert.ToString(dr["Description"]);

                    retObjectInfoList.Add(retObjectInfo);
                }

                // The list is serialized only after every row has been mapped.
                retObject.JsonDataTable = LANRERIAConvert.ClassToJson(retObjectInfoList);
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Unknown, e.Message));
            }
        }
        #endregion
    }
}
