/*
 * Serves the save and display operations for resignation, TDS challan and PF challan vouchers.
 * Each save method rejects a null payload, resolves the request context into `dr`, and passes both
 * to the matching `FWPayrollFunction` routine, returning its result through `ReturnWithQuery`.
 * Each display method loads the voucher row by ID from the database named in `dr.db_name` and
 * copies its columns into a fresh info object. It then lets `DisplayVoucherCommon` complete the
 * shared voucher fields and serializes the object into `JsonDataTable`. The return object starts
 * in the Error state, so any exit before `ReturnOK` reports failure. The PF challan display also
 * reads a second, optional query that holds the per-account contribution and charge breakdown.
 */
using System;
using System.ServiceModel;
using LANRERIAIntUtility;
using System.Data;

namespace SyreZa
{
    public partial class FWPayrollService : IFWPayrollInterface
    {
        #region LANRERIAWebResignationInfo
        /// <summary>
        /// Does no work of its own beyond the null check and context lookup; what is stored and any
        /// validation of fields come entirely from `FWPayrollFunction.SaveUpdate_Resignation`.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_Resignation(LANRERIAWebResignationInfo info)
        {
            // A null payload returns `InvalidInput` before the context is looked up, so no
            // database name is ever resolved for it.
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            // `retObj` is handed to `GetExtendedData` and returned as is when no context comes
            // back, so whatever that call leaves in it, starting from the Error state, is what the
            // caller receives.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            APIExtendedData dr = APIExtendedData.GetExtendedData(retObj);
            if (dr == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObj);
            }
            // This save path has no try/catch, unlike the display methods, so an exception raised
            // by the delegated save leaves this method rather than being turned into an Error
            // result here.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_Resignation(dr, info));
        }

        /// <summary>
        /// Rebuilds a resignation voucher from storage by ID and returns it as JSON inside the
        /// service return object.
        /// </summary>
        public LANRERIAServiceRetObject Display_Resignation(string ID)
        {
            // Only null is rejected; an empty or whitespace ID goes into the query unchanged.
            if (ID == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));
            }
            // `errMsg` is the failure channel for both `GetData` and `DisplayVoucherCommon`; any
            // non-blank value after either call ends the method with that text as an Error.
            String errMsg = String.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            try
            {
                APIExtendedData dr = APIExtendedData.GetExtendedData(retObj);
                if (dr == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObj);
                }

                // The ID is the sole query parameter. The database comes from the request context,
                // so the same ID can resolve differently per context.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayResignTerminate, dr.db_name, new object[] { ID }, false, out errMsg);
                // The query error is checked before the dataset shape, so a database failure
                // reports its own message instead of the generic "Data Not Exist".
                if (!String.IsNullOrWhiteSpace(errMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg));
                }
                // This guard must stay ahead of the indexing below; `Tables[0].Rows[0]` would
                // throw on a missing table or empty result, and that would surface as the
                // exception message instead.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist"));
                }

                LANRERIAWebResignationInfo info = new LANRERIAWebResignationInfo();
                // Only the first row is read; any further rows the query returns are ignored.
                DataRow dtRow = ds.Tables[0].Rows[0];

                // ID comes from the request and `VType` is fixed to `Resignation`; neither is
                // taken from the row.
                info.CommonInfo.ID = ID;
                info.CommonInfo.VType = LANRERIAMenuMaster.Resignation;
                info.CommonInfo.Branch.id = LANRERIAConvert.ToString(dtRow["BranchID"]);
                info.CommonInfo.Division.id = LANRERIAConvert.ToString(dtRow["DivisionID"]);
                // The voucher number reads its own columns from the same row, so the query must
                // supply them alongside the fields mapped here.
                info.CommonInfo.VNo.Display(dtRow);
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dtRow["VDate"]);

                info.Employee.id = LANRERIAConvert.ToString(dtRow["EmpID"]);
                // The stored integers are cast straight to the enums with no range check; in C# an
                // unmatched value such as 9 becomes an unnamed enum value rather than failing.
                info.ResignTerminateType = (LANRERIAResignTerminateType)LANRERIAConvert.ToInt32(dtRow["Type"]);
                info.Reason = LANRERIAConvert.ToString(dtRow["Reason"]);
                info.ResignTerminateStatus = (LANRERIAResignTerminateStatus)LANRERIAConvert.ToInt32(dtRow["Acceptance"]);
                // Column names must match the query output exactly as written here. The `DataRow`
                // indexer throws on an unknown name, and the catch below then returns that
                // exception's message.
                info.ReleavingDate = LANRERIAConvert.ToDateTimeString(dtRow["ReleivingDate"]);
                info.DesiredDate = LANRERIAConvert.ToDateTimeString(dtRow["DesiredDate"]);

                // Runs after the row mapping because its authorization input is built from the
                // populated `info`; it fills the remaining common voucher fields and reports
                // failure through `errMsg`.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(dr, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out errMsg);
                if (!String.IsNullOrWhiteSpace(errMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg));
                }

                // The whole info object, not a `DataTable`, is serialized into `JsonDataTable`.
                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);

                // Success is the only path that uses `ReturnOK`; every other exit goes through
                // `ReturnWithQuery`.
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception ex)
            {
                // Any exception in the lookup, mapping or serialization becomes an Error result
                // carrying only `ex.Message`.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        #endregion

        #region LANRERIAWebTDSChallanInfo
        /// <summary>
        /// Same save pattern as resignation: null check, context lookup, then delegation to
        /// `FWPayrollFunction.SaveUpdate_TDSChallan` with no local exception handling.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_TDSChallan(LANRERIAWebTDSChallanInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            APIExtendedData dr = APIExtendedData.GetExtendedData(retObj);
            if (dr == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObj);
            }
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_TDSChallan(dr, info));
        }

        /// <summary>
        /// Rebuilds a TDS challan voucher by ID. The steps and failure order match the resignation
        /// display, with a different query and column set.
        /// </summary>
        public LANRERIAServiceRetObject Display_TDSChallan(string ID)
        {
            if (ID == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));
            }
            String errMsg = String.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            try
            {
                APIExtendedData dr = APIExtendedData.GetExtendedData(retObj);
                if (dr == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObj);
                }

                // This query subtype is shared with the PF challan display; nothing in this method
                // checks which kind of challan the row holds, and `VType` below is set to TDS
                // regardless.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayEtESI_PF_TDSChallan, dr.db_name, new object[] { ID }, false, out errMsg);
                if (!String.IsNullOrWhiteSpace(errMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg));
                }
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist"));
                }

                LANRERIAWebTDSChallanInfo info = new LANRERIAWebTDSChallanInfo();
                DataRow dtRow = ds.Tables[0].Rows[0];

                info.CommonInfo.ID = ID;
                info.CommonInfo.VType = LANRERIAMenuMaster.TDSChallan;
                // Unlike the resignation display, no division is read, so `CommonInfo.Division`
                // keeps whatever the new object holds.
                info.CommonInfo.Branch.id = LANRERIAConvert.ToString(dtRow["BranchID"]);
                info.CommonInfo.VNo.Display(dtRow);
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dtRow["VDate"]);

                info.Bank.id = LANRERIAConvert.ToString(dtRow["BankID"]);
                info.Month = LANRERIAConvert.ToInt32(dtRow["Month"]);
                info.Year = LANRERIAConvert.ToInt32(dtRow["Year"]);
                info.SerialNo = LANRERIAConvert.ToString(dtRow["ChallanSNo"]);
                info.PaymentMode = (CashCheque)LANRERIAConvert.ToInt32(dtRow["PaidBy"]);
                info.BankBSRCode = LANRERIAConvert.ToString(dtRow["BankBSRCode"]);
                // `Total` is taken as stored, not summed here from the component amounts that
                // follow; a mismatch in the data is passed through as is.
                info.Total = LANRERIAConvert.ToDouble(dtRow["Total"]);
                info.TDS = LANRERIAConvert.ToInt32(dtRow["TDS"]);
                info.Surcharge = LANRERIAConvert.ToDouble(dtRow["Surcharge"]);
                info.EDUCess = LANRERIAConvert.ToDouble(dtRow["EDU"]);
                info.Interest = LANRERIAConvert.ToDouble(dtRow["Interest"]);
                info.Penalty = LANRERIAConvert.ToDouble(dtRow["Penalty"]);
                info.Others = LANRERIAConvert.ToDouble(dtRow["Other"]);

                // The common voucher fill comes last, as in the other displays, so the
                // TDS-specific fields are already set when `InputFor_VoucherAuthorizationInfo`
                // builds its input.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(dr, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out errMsg);
                if (!String.IsNullOrWhiteSpace(errMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg));
                }

                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);

                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception ex)
            {
                // Exceptions, including a missing column or a failed conversion, are reported as
                // Error with the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        #endregion 

        #region LANRERIAWebPFChallanInfo
        /// <summary>
        /// Delegates the PF challan save to `FWPayrollFunction.SaveUpdate_PFChallan` after the same
        /// null and context checks as the other saves.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_PFChallan(LANRERIAWebPFChallanInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            }
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            APIExtendedData dr = APIExtendedData.GetExtendedData(retObj);
            if (dr == null)
            {
                return FWUtilityFunction.ReturnWithQuery(retObj);
            }
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_PFChallan(dr, info));
        }

        /// <summary>
        /// Rebuilds a PF challan voucher from two queries. The header query is required, and the
        /// breakdown query is used only when it returns a valid dataset.
        /// </summary>
        public LANRERIAServiceRetObject Display_PFChallan(string ID)
        {
            if (ID == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));
            }
            String errMsg = String.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error);
            try
            {
                APIExtendedData dr = APIExtendedData.GetExtendedData(retObj);
                if (dr == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retObj);
                }

                // The header query uses the same subtype as the TDS display; a failure or empty
                // result here stops the method, unlike the second query below.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayEtESI_PF_TDSChallan, dr.db_name, new object[] { ID }, false, out errMsg);
                if (!String.IsNullOrWhiteSpace(errMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg));
                }
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Data Not Exist"));
                }

                LANRERIAWebPFChallanInfo info = new LANRERIAWebPFChallanInfo();
                DataRow dtRow = ds.Tables[0].Rows[0];

                info.CommonInfo.ID = ID;
                info.CommonInfo.VType = LANRERIAMenuMaster.PFChallan;
                info.CommonInfo.Branch.id = LANRERIAConvert.ToString(dtRow["BranchID"]);
                info.CommonInfo.VNo.Display(dtRow);
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dtRow["VDate"]);

                info.Bank.id = LANRERIAConvert.ToString(dtRow["BankID"]);
                info.Month = LANRERIAConvert.ToInt32(dtRow["Month"]);
                info.Year = LANRERIAConvert.ToInt32(dtRow["Year"]);
                info.SerialNo = LANRERIAConvert.ToString(dtRow["ChallanSNo"]);
                info.PaymentMode = (CashCheque)LANRERIAConvert.ToInt32(dtRow["PaidBy"]);
                // The cheque number is read only for the PF challan; the TDS display maps no such
                // column.
                info.ChequeNo = LANRERIAConvert.ToString(dtRow["ChequeNo"]);
                // The header carries counts and wages for accounts AC10, AC1 and AC21 only, while
                // the breakdown below covers five accounts.
                info.AC10_Nos = LANRERIAConvert.ToInt32(dtRow["AC10Nos"]);
                info.AC10_Wages = LANRERIAConvert.ToDouble(dtRow["AC10Wages"]);
                info.AC1_Nos = LANRERIAConvert.ToInt32(dtRow["AC1Nos"]);
                info.AC1_Wages = LANRERIAConvert.ToDouble(dtRow["AC1Wages"]);
                info.AC21_Nos = LANRERIAConvert.ToInt32(dtRow["AC21Nos"]);
                info.AC21_Wages = LANRERIAConvert.ToDouble(dtRow["AC21Wages"]);

                // Reuses `ds` and `errMsg` for the breakdown lookup. An error or empty result is
                // not returned: the block is skipped and every breakdown amount keeps the value
                // the new info object started with. `errMsg` is overwritten by the later
                // `DisplayVoucherCommon` call.
                ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayEtPFExtin, dr.db_name, new object[] { ID }, false, out errMsg);
                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    // As with the header, only the first breakdown row is used.
                    DataRow ddtRow = ds.Tables[0].Rows[0];

                    // Each of the seven breakdown groups is filled for the same five accounts
                    // (AC1, AC10, AC2, AC21, AC22), with column names built as a group prefix plus
                    // the account, e.g. "EmployerAC1".
                    info.EmployerContribution.AC1 = LANRERIAConvert.ToDouble(ddtRow["EmployerAC1"]);
                    info.EmployerContribution.AC10 = LANRERIAConvert.ToDouble(ddtRow["EmployerAC10"]);
                    info.EmployerContribution.AC2 = LANRERIAConvert.ToDouble(ddtRow["EmployerAC2"]);
                    info.EmployerContribution.AC21 = LANRERIAConvert.ToDouble(ddtRow["EmployerAC21"]);
                    info.EmployerContribution.AC22 = LANRERIAConvert.ToDouble(ddtRow["EmployerAC22"]);

                    info.EmployeeContribution.AC1 = LANRERIAConvert.ToDouble(ddtRow["EmployeeAC1"]);
                    info.EmployeeContribution.AC10 = LANRERIAConvert.ToDouble(ddtRow["EmployeeAC10"]);
                    info.EmployeeContribution.AC2 = LANRERIAConvert.ToDouble(ddtRow["EmployeeAC2"]);
                    info.EmployeeContribution.AC21 = LANRERIAConvert.ToDouble(ddtRow["EmployeeAC21"]);
                    info.EmployeeContribution.AC22 = LANRERIAConvert.ToDouble(ddtRow["EmployeeAC22"]);

                    info.AdministrationCharges.AC1 = LANRERIAConvert.ToDouble(ddtRow["AdminChAC1"]);
                    info.AdministrationCharges.AC10 = LANRERIAConvert.ToDouble(ddtRow["AdminChAC10"]);
                    info.AdministrationCharges.AC2 = LANRERIAConvert.ToDouble(ddtRow["AdminChAC2"]);
                    info.AdministrationCharges.AC21 = LANRERIAConvert.ToDouble(ddtRow["AdminChAC21"]);
                    info.AdministrationCharges.AC22 = LANRERIAConvert.ToDouble(ddtRow["AdminChAC22"]);

                    info.InspectionCharges.AC1 = LANRERIAConvert.ToDouble(ddtRow["InspChAC1"]);
                    info.InspectionCharges.AC10 = LANRERIAConvert.ToDouble(ddtRow["InspChAC10"]);
                    info.InspectionCharges.AC2 = LANRERIAConvert.ToDouble(ddtRow["InspChAC2"]);
                    info.InspectionCharges.AC21 = LANRERIAConvert.ToDouble(ddtRow["InspChAC21"]);
                    info.InspectionCharges.AC22 = LANRERIAConvert.ToDouble(ddtRow["InspChAC22"]);

                    info.PenaltyCharges.AC1 = LANRERIAConvert.ToDouble(ddtRow["PenaltyChAC1"]);
                    info.PenaltyCharges.AC10 = LANRERIAConvert.ToDouble(ddtRow["PenaltyChAC10"]);
                    info.PenaltyCharges.AC2 = LANRERIAConvert.ToDouble(ddtRow["PenaltyChAC2"]);
                    info.PenaltyCharges.AC21 = LANRERIAConvert.ToDouble(ddtRow["PenaltyChAC21"]);
                    info.PenaltyCharges.AC22 = LANRERIAConvert.ToDouble(ddtRow["PenaltyChAC22"]);

                    info.MiscCharges.AC1 = LANRERIAConvert.ToDouble(ddtRow["MiscChAC1"]);
                    info.MiscCharges.AC10 = LANRERIAConvert.ToDouble(ddtRow["MiscChAC10"]);
                    info.MiscCharges.AC2 = LANRERIAConvert.ToDouble(ddtRow["MiscChAC2"]);
                    info.MiscCharges.AC21 = LANRERIAConvert.ToDouble(ddtRow["MiscChAC21"]);
                    info.MiscCharges.AC22 = LANRERIAConvert.ToDouble(ddtRow["MiscChAC22"]);

                    // Interest follows the same five-account layout, using the "InterestAC" column
                    // prefix.
                    info.Interest.AC1 = LANRERIAConvert.ToDouble(ddtRow["InterestAC1"]);
                    info.Interest.AC10 = LANRERIAConvert.ToDouble(ddtRow["InterestAC10"]);
                    info.Interest.AC2 = LANRERIAConvert.ToDouble(ddtRow["InterestAC2"]);
                    info.Interest.AC21 = LANRERIAConvert.ToDouble(ddtRow["InterestAC21"]);
                    info.Interest.AC22 = LANRERIAConvert.ToDouble(ddtRow["InterestAC22"]);
                }

                // Runs whether or not the breakdown was found, so a voucher with no breakdown row
                // still gets its common and authorization data.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(dr, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out errMsg);
                if (!String.IsNullOrWhiteSpace(errMsg))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg));
                }

                // The serialized object includes any breakdown that was loaded; when none was,
                // those fields hold their initial values.
                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);

                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception ex)
            {
                // Exceptions from either query's mapping end in an Error result with the exception
                // message; no partially built object is returned.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }
        #endregion
    }
}
