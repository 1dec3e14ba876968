/*
 * Serves payroll requests: approving tax declaration rows, replacing and listing an employee's
 * hold periods, and reading deduction transactions, grade components, tax slabs, leave masters,
 * appointment rows and timesheets. Each public method checks its arguments and gets the
 * per-request APIExtendedData. It then either reads through LANRERIAWebDataUtility.GetData, with a
 * named query sub type or inline SQL, or sends a batch of SetDataInfo commands through SetData.
 * After a read, non-empty text in the out string counts as failure and is returned as the message.
 * Successful reads put JSON into JsonDataTable, either the raw first table or rows mapped into
 * detail objects. The methods share no fields with each other.
 */
#region Using

using LANRERIAIntUtility;
using Integration;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

#endregion Using

namespace SyreZa
{
    public partial class FWPayrollService : IFWPayrollInterface
    {
        /// <summary>
        /// Writes the approval flag and remark back to each given declaration row, keyed by its ID.
        /// A null list is rejected before any data access.
        /// </summary>
        public LANRERIAServiceRetObject Save_ITDeclarationProcess(List<LANRERIAITDeclarationProcessDetail> lstDetail)
        {
            if (lstDetail == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstDetail"));

            // The reply starts with the OK code and the text "Error"; this object is what goes
            // back when the extended request data cannot be obtained.
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            string sQuery = "";

            try
            {
                // GetExtendedData receives retObject, and a null result ends the call by returning
                // that same object. Its db_name is the database every later read in this file
                // targets.
                APIExtendedData eData = APIExtendedData.GetExtendedData(retObject);
                if (eData == null)
                    return FWUtilityFunction.ReturnWithQuery(retObject);

                List<SetDataInfo> lstSetDataInfo = new List<SetDataInfo>();

                // Builds one UpdateITDeclarationProcess command per detail, in list order;
                // duplicate IDs simply produce repeated updates of the same row.
                foreach (LANRERIAITDeclarationProcessDetail eachDetail in lstDetail)
                {
                    lstSetDataInfo.Add(new SetDataInfo(DatabaseType.MySQL, FCADBQueries.LANRERIASetQuerySubType.UpdateITDeclarationProcess, // 0
                        new QueryParamML(ParamTypeML.IDX, eachDetail.ID), // 1 ID
                        new QueryParamML(ParamTypeML.BV, eachDetail.Approved ? 1 : 0), // 4
                        new QueryParamML(ParamTypeML.S, eachDetail.ApprovalRemark))); // 0
                }

                // All updates go to SetData in a single call, and its reply is passed through
                // ReturnWithQuery unchanged, so callers see whatever code and text SetData
                // produced.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(eData, lstSetDataInfo));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }
        }

        /// <summary>
        /// Lists declaration rows for one year, narrowed by the employee filter and by Status, and
        /// returns them as a JSON list of LANRERIAITDeclarationProcessDetail.
        /// </summary>
        public LANRERIAServiceRetObject Display_ITDeclarationProcess(int Status, int Year, LANRERIAEmployeeFilter Filter)
        {
            if (Filter == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Filter"));

            string sQuery = string.Empty;
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");

            try
            {
                APIExtendedData eData = APIExtendedData.GetExtendedData(retObject);
                if (eData == null)
                    return FWUtilityFunction.ReturnWithQuery(retObject);

                // Filter text is appended after the fixed "Where 1=1", so each added fragment has
                // to begin with its own "And". The employee ID list goes first, then whatever
                // GetEmployeeFilter builds from the same filter.
                string sWhere2 = "";

                sWhere2 += LANRERIAWebGenericUtility.AddFilter("Emp.ID", Filter.EmployeeIDs);
                sWhere2 += FWPayrollFunction.GetEmployeeFilter(Filter);

                // Pending keeps rows whose Approved is null or 0, and Approved keeps rows equal to
                // 1. Any other Status value adds no clause, so rows come back whatever their
                // approval state.
                if (Status == (int)ITDeclarationProcessStatus.Pending)
                    sWhere2 += " And ISNULL(D.Approved, 0) = 0 ";
                else if (Status == (int)ITDeclarationProcessStatus.Approved)
                    sWhere2 += " And ISNULL(D.Approved, 0) = 1 ";

                // Type is chosen in order: a non-empty OtherIncome gives 'Other Income', then a
                // non-null DeductionID gives 'Other Deduction', else 'HRA Only'. Description
                // follows the same split. HRA adds the twelve monthly columns and counts nulls as
                // 0. For example, HRAApr 5000, HRAMay 5000 and the rest null give 10000. The
                // posting join takes the employee's row with the latest EffectiveFrom, though no
                // Posting column is selected.
                sQuery = " Select D.ID, Emp.ID as EmpID, Emp.Name + ' [' + Emp.Code + ']' as Name, " +
                    " (Case When ISNULL(D.OtherIncome, '') <> '' then 'Other Income' " +
                    " When D.DeductionID is NOT NULL then 'Other Deduction' else 'HRA Only' End) as Type, " +
                    " (Case When ISNULL(D.OtherIncome, '') <> '' then D.OtherIncome else PayMstITDeduction.Name end) as Description," +
                    " D.Amount, " +
                    " ISNULL(D.HRAApr, 0) + ISNULL(D.HRAMay, 0) + ISNULL(D.HRAJun, 0) + ISNULL(D.HRAJul, 0) + ISNULL(D.HRAAug, 0) + ISNULL(D.HRASep, 0) + ISNULL(D.HRAOct, 0) + ISNULL(D.HRANov, 0) + ISNULL(D.HRADec, 0) + ISNULL(D.HRAJan, 0) + ISNULL(D.HRAFeb, 0) + ISNULL(D.HRAMar, 0) as HRA, " +
                    " D.Taxable, D.PF, D.TDS, D.Surcharge, D.EDUCess, D.Approved, D.ApprovalRemark " +
                    " From PayEtEmpITDeclaration D " +
                    " LEFT OUTER JOIN PayMstEmployee Emp ON Emp.ID = D.EmpID " +
                    " LEFT OUTER JOIN PayMstITDeduction ON PayMstITDeduction.ID = D.DeductionID " +
                    " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc Limit 1) " +
                    " Where 1=1 And D.Year = @LANRERIA_QUERY_SERVER_COMMA_SEPERATED_LIST0 " + sWhere2 + " Order By Name, EmpID ";

                // Year goes in the argument array as a string instead of being concatenated, to
                // fill the placeholder in the Where clause. The out parameter overwrites sQuery
                // with the helper's error text.
                DataSet ds = LANRERIAWebDataUtility.GetData(sQuery, eData.db_name, new string[] { Year.ToString() }, false, out sQuery, true);
                // Any non-blank text returned in sQuery is treated as a failed read and sent back
                // as the reply message.
                if (!string.IsNullOrWhiteSpace(sQuery))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, sQuery));

                // An unusable DataSet is reported with the DataNotExist code and an empty message,
                // not as an empty list.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotExist, ""));

                List<LANRERIAITDeclarationProcessDetail> lstDetail = new List<LANRERIAITDeclarationProcessDetail>();

                // Each result row becomes one detail object, in the query's Name, EmpID order.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    LANRERIAITDeclarationProcessDetail eDetail = new LANRERIAITDeclarationProcessDetail();
                    eDetail.ID = LANRERIAConvert.ToString(dr["ID"]);
                    eDetail.Employee.name = LANRERIAConvert.ToString(dr["Name"]);
                    eDetail.Employee.id = LANRERIAConvert.ToString(dr["EmpID"]);
                    eDetail.Type = LANRERIAConvert.ToString(dr["Type"]);
                    eDetail.Description = LANRERIAConvert.ToString(dr["Description"]);
                    eDetail.Amount = LANRERIAConvert.ToDouble(dr["Amount"]);
                    eDetail.HRA = LANRERIAConvert.ToDouble(dr["HRA"]);
                    eDetail.Taxable = LANRERIAConvert.ToDouble(dr["Taxable"]);
                    eDetail.PF = LANRERIAConvert.ToDouble(dr["PF"]);
                    eDetail.TDS = LANRERIAConvert.ToDouble(dr["TDS"]);
                    eDetail.Surcharge = LANRERIAConvert.ToDouble(dr["Surcharge"]);
                    eDetail.EDUCess = LANRERIAConvert.ToDouble(dr["EDUCess"]);
                    // Approved is true only when the column converts to exactly 1; any other
                    // number maps to false.
                    eDetail.Approved = LANRERIAConvert.ToInt32(dr["Approved"]) == 1;
                    eDetail.ApprovalRemark = LANRERIAConvert.ToString(dr["ApprovalRemark"]);

                    lstDetail.Add(eDetail);
                }

                // The mapped list is serialised into JsonDataTable, and ReturnOK sends the
                // prepared reply.
                retObject.JsonDataTable = LANRERIAConvert.ClassToJson(lstDetail);

                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }
        }

        /// <summary>
        /// Replaces every hold period of one employee with the given list. A null list is rejected,
        /// but an empty list is accepted and leaves the employee with no holds after the delete.
        /// </summary>
        public LANRERIAServiceRetObject Save_EmployeeOnHold(string EmpID, List<LANRERIAEmployeeOnHoldDetail> lstDetail)
        {
            if (lstDetail == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstDetail"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            string sQuery = "";

            try
            {
                APIExtendedData eData = APIExtendedData.GetExtendedData(retObject);
                if (eData == null)
                    return FWUtilityFunction.ReturnWithQuery(retObject);

                List<SetDataInfo> lstSetDataInfo = new List<SetDataInfo>();

                // The delete command is queued first, so the inserts that follow are not wiped by
                // it. Putting it after the loop would remove the rows just saved.
                lstSetDataInfo.Add(new SetDataInfo(DatabaseType.MySQL, FCADBQueries.LANRERIASetQuerySubType.DeletePayEtEmpOnHold, // 0
                    new QueryParamML(ParamTypeML.IDX, EmpID) // 1
                    ));

                foreach (LANRERIAEmployeeOnHoldDetail eachDetail in lstDetail)
                {

                    // Every saved row gets a fresh Guid as its ID, so incoming detail IDs are
                    // ignored and a resave never reuses earlier keys. EmpID comes from the method
                    // argument, not from the detail.
                    lstSetDataInfo.Add(new SetDataInfo(DatabaseType.MySQL, FCADBQueries.LANRERIASetQuerySubType.SavePayEtEmpOnHold, // 0
                        new QueryParamML(ParamTypeML.IDX, Guid.NewGuid()), // 1 ID
                        new QueryParamML(ParamTypeML.IDX, EmpID), // 1 EmpID
                        new QueryParamML(ParamTypeML.BV, (int)eachDetail.HoldFor), // 4
                        new QueryParamML(ParamTypeML.D, eachDetail.FromDate), // 3
                        new QueryParamML(ParamTypeML.D, eachDetail.ToDate), // 3
                        new QueryParamML(ParamTypeML.S, eachDetail.Reason))); // 0
                }

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(eData, lstSetDataInfo));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }
        }

        /// <summary>
        /// Reads the hold periods stored for the given ID and returns them as a JSON list of
        /// LANRERIAEmployeeOnHoldDetail.
        /// </summary>
        public LANRERIAServiceRetObject Display_EmployeeOnHold(string ID)
        {
            if (ID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));

            string sQuery = string.Empty;
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");

            try
            {
                APIExtendedData eData = APIExtendedData.GetExtendedData(retObject);
                if (eData == null)
                    return FWUtilityFunction.ReturnWithQuery(retObject);

                // ID is the only query argument, and the out parameter carries any error text back
                // in sQuery.
                DataSet dsOnHold = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayEtEmpOnHold, eData.db_name, new object[] { ID },
                    false, out sQuery, true); //0

                if (!string.IsNullOrWhiteSpace(sQuery))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, sQuery));

                if (LANRERIAValidateData.IsNotValidDataSet(dsOnHold))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotExist, ""));

                List<LANRERIAEmployeeOnHoldDetail> lstDetail = new List<LANRERIAEmployeeOnHoldDetail>();

                foreach (DataRow dr in dsOnHold.Tables[0].Rows)
                {
                    LANRERIAEmployeeOnHoldDetail eDetail = new LANRERIAEmployeeOnHoldDetail();
                    // HoldFor is read as an integer and cast to the enum, which mirrors the
                    // integer cast used when saving. Detail IDs are not filled in, so the list
                    // carries only type, dates and reason.
                    eDetail.HoldFor = (EployeeOnHoldFor)LANRERIAConvert.ToInt32(dr["HoldFor"]);
                    eDetail.FromDate = LANRERIAConvert.ToDateTimeString(dr["FromDate"]);
                    eDetail.ToDate = LANRERIAConvert.ToDateTimeString(dr["ToDate"]);
                    eDetail.Reason = LANRERIAConvert.ToString(dr["Reason"]);

                    lstDetail.Add(eDetail);
                }

                retObject.JsonDataTable = LANRERIAConvert.ClassToJson(lstDetail);

                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }
        }

        /// <summary>
        /// Returns the transactions for one employee between FromDate and ToDate, limited to the
        /// ledger configured for the Escrow_Deposit extra component. This method has no try block,
        /// so exceptions reach the caller.
        /// </summary>
        public LANRERIAServiceRetObject GetMonthlyDeductionProcessDetail(string EmpID, string FromDate, string ToDate)
        {
            if (EmpID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: EmpID"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");

            APIExtendedData eData = APIExtendedData.GetExtendedData(retObject);
            if (eData == null)
                return FWUtilityFunction.ReturnWithQuery(retObject);

            string sQuery = string.Empty;

            // Looks up the posting ledger for Escrow_Deposit with empty Guid and zero arguments;
            // only its Ledger.id is used below.
            LANRERIALedger eLedger = FWPayrollFunction.GetPayrollPostingGL(eData, LANRERIAPayExtraComponent.Escrow_Deposit, Guid.Empty, Guid.Empty, Guid.Empty, 0, out sQuery);

            // Arguments are passed in the order EmpID, ledger id, FromDate, ToDate, and the query
            // sub type relies on that order. The dates are forwarded as the strings received.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectTransactionForEmpDeduction, eData.db_name, new object[]
                {
                    EmpID, eLedger.Ledger.id, FromDate, ToDate
                }, false, out sQuery, true);

            if (!string.IsNullOrWhiteSpace(sQuery))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, sQuery));

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotExist, ""));

            // The first table is serialised as is, with no mapping into detail objects.
            retObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(retObject);

        }

        /// <summary>
        /// Returns the component calculation rows defined for one grade as raw table JSON.
        /// </summary>
        public LANRERIAServiceRetObject Get_PaySalaryCalculator(string GradeID)
        {
            if (GradeID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: GradeID"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");

            APIExtendedData eData = APIExtendedData.GetExtendedData(retObject);
            if (eData == null)
                return FWUtilityFunction.ReturnWithQuery(retObject);

            string sQuery = string.Empty;

            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetConGradeComCalculation, eData.db_name, new object[]
                {
                    GradeID
                }, false, out sQuery, true);

            if (!string.IsNullOrWhiteSpace(sQuery))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, sQuery));

            // An empty result gets the OK code with the text "Data Not Exist" rather than the
            // DataNotExist code, so callers must read the message to tell it apart from data.
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Data Not Exist"));

            retObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(retObject);

        }

        /// <summary>
        /// Returns the professional tax slab rows for one year as raw table JSON.
        /// </summary>
        public LANRERIAServiceRetObject GetProfessionalTaxSlab(int year)
        {
            // Both limits are inclusive: 2000 and 3000 pass, while 1999 or 3001 return
            // InvalidInput before any data access.
            if (year < 2000 || year > 3000)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: year"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");

            APIExtendedData eData = APIExtendedData.GetExtendedData(retObject);
            if (eData == null)
                return FWUtilityFunction.ReturnWithQuery(retObject);

            string sQuery = string.Empty;

            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectProfessionalTaxSlab, eData.db_name, new object[]
                {
                    year
                }, false, out sQuery, true);

            if (!string.IsNullOrWhiteSpace(sQuery))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, sQuery));

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotExist, ""));

            retObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(retObject);
        }

        /// <summary>
        /// Returns the leave masters shown in the employee master, restricted to the current
        /// division when the company uses divisions.
        /// </summary>
        public LANRERIAServiceRetObject GetLeaveInEmployeeMaster()
        {
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");

            APIExtendedData eData = APIExtendedData.GetExtendedData(retObject);
            if (eData == null)
                return FWUtilityFunction.ReturnWithQuery(retObject);

            string sError = string.Empty;
            string sWhere = string.Empty;

            // A non-blank sError means the company settings could not be read, and that text is
            // returned as the message.
            FCANCompanyInfo eCompanyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(eData, out sError);
            if (!string.IsNullOrWhiteSpace(sError))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, sError));

            // The division filter is added only when divisions apply and the current division is
            // not the combined default. It keeps leaves that have a MapCommon row of the
            // LeaveInEmployeeMaster type linking the leave ID to the division ID. Single quotes
            // are doubled, so a value such as a'b is written as a''b. A null division becomes an
            // empty string.
            if (eCompanyInfo.DivisionApplicable && eData.division_id != LANRERIAGuidConstants.DefCombinedDivisionID.ToString())
                sWhere += " And Exists (Select ID From MapCommon Where Type = " + (int)LANRERIAMappingType.LeaveInEmployeeMaster + " And ID2 = '" + (eData.division_id ?? "").Replace("'", "''") + "' and ID1 = L.ID)";

            // The built clause is passed as the query argument; when no division filter applies it
            // is an empty string. The same sError variable now receives the read's error text.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectLeaveInEmpMaster, eData.db_name, new object[]
                {
                    sWhere
                }, false, out sError, true);

            if (!string.IsNullOrWhiteSpace(sError))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, sError));

            if (LANRERIAValidateData.IsNotValidDataSet(ds))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.DataNotExist, ""));

            retObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(retObject);
        }

        /// <summary>
        /// Looks up employee rows by the two given strings. Nulls are rejected, while empty strings
        /// are passed through unchanged.
        /// </summary>
        public LANRERIAServiceRetObject GetEmployeeInfoByAadharCard(string aadhar_card, string voucher_id)
        {
            if (aadhar_card == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: aadhar_card"));
            if (voucher_id == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: voucher_id"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");

            APIExtendedData eData = APIExtendedData.GetExtendedData(retObject);
            if (eData == null)
                return FWUtilityFunction.ReturnWithQuery(retObject);

            string sQuery = string.Empty;

            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetEmployeeInfoByAadharCard, eData.db_name, new object[]
                {
                    aadhar_card, voucher_id
                }, false, out sQuery, true);

            if (!string.IsNullOrWhiteSpace(sQuery))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, sQuery));

            // An empty result is not an error here: the reply is still OK, and JsonDataTable is
            // simply left unset.
            if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                retObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(retObject);
        }

        /// <summary>
        /// Runs the SetAppointmentInfo read query for one appointment ID and returns its first
        /// table as JSON. No write is issued from this method.
        /// </summary>
        public LANRERIAServiceRetObject SetAppointmentInfo(string appointmentID)
        {
            if (appointmentID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: appointmentID"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");

            APIExtendedData eData = APIExtendedData.GetExtendedData(retObject);
            if (eData == null)
                return FWUtilityFunction.ReturnWithQuery(retObject);

            string sQuery = string.Empty;

            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SetAppointmentInfo, eData.db_name, new object[]
                {
                    appointmentID
                }, false, out sQuery, true);

            if (!string.IsNullOrWhiteSpace(sQuery))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, sQuery));

            // As in Get_PaySalaryCalculator, no data yields the OK code with "Data Not Exist" as
            // the message.
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Data Not Exist"));

            retObject.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(retObject);
        }

        /// <summary>
        /// Checks the input and the request data, then passes all saving work to
        /// FWPayrollFunction.SaveUpdate_Timesheet.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_Timesheet(LANRERIAWebTimesheetInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");

            APIExtendedData eData = APIExtendedData.GetExtendedData(retObject);
            if (eData == null)
                return FWUtilityFunction.ReturnWithQuery(retObject);

            // Whatever reply the shared save routine returns is passed through ReturnWithQuery
            // without changes.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_Timesheet(eData, info));
        }

        /// <summary>
        /// Rebuilds a timesheet voucher from the DisplayPMEtTimeSheet rows for ID, including
        /// header, detail lines and voucher common data, and returns it as JSON.
        /// </summary>
        public LANRERIAServiceRetObject Display_Timesheet(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode = false)
        {
            if (ID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));

            string sQuery = string.Empty;
            LANRERIAServiceRetObject retObject = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");

            try
            {
                APIExtendedData eData = APIExtendedData.GetExtendedData(retObject);
                if (eData == null)
                    return FWUtilityFunction.ReturnWithQuery(retObject);

                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPMEtTimeSheet, eData.db_name, new object[]
                {
                    ID
                }, false, out sQuery, true);                                               //0

                if (!string.IsNullOrWhiteSpace(sQuery))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, sQuery));

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Data Not Exist"));

                LANRERIAWebTimesheetInfo eInfo = new LANRERIAWebTimesheetInfo();

                // Header values come only from the first row, so the query is expected to repeat
                // the header columns on every detail row.
                DataRow dr = ds.Tables[0].Rows[0];

                // The requested ID and menu type are copied in directly rather than read from the
                // row.
                eInfo.CommonInfo.ID = ID;
                eInfo.CommonInfo.VType = Vtype;
                eInfo.CommonInfo.Division.id = LANRERIAConvert.ToString(dr["DivisionID"]);
                eInfo.CommonInfo.Branch.id = LANRERIAConvert.ToString(dr["BranchID"]);
                eInfo.Employee.id = LANRERIAConvert.ToString(dr["EmpID"]);

                // The voucher number is filled from the same first row through its own Display
                // routine.
                eInfo.CommonInfo.VNo.Display(dr);

                eInfo.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                eInfo.ToDate = LANRERIAConvert.ToDateTimeString(dr["ToDate"]);

                // Every row, including the first one, becomes a detail line, so a timesheet with
                // three lines produces three LANRERIAWebTimesheetDetail entries.
                foreach (DataRow eachRow in ds.Tables[0].Rows)
                {
                    LANRERIAWebTimesheetDetail eDetail = new LANRERIAWebTimesheetDetail();

                    eDetail.ID = LANRERIAConvert.ToString(eachRow["DetailID"]);
                    eDetail.Attribute.Employee.SetValue(LANRERIAConvert.ToString(eachRow["EmpID"]), LANRERIAConvert.ToString(eachRow["EmpName"]));
                    eDetail.ScheduleDate = LANRERIAConvert.ToDateTimeString(eachRow["SchDate"]);
                    eDetail.Attribute.Attribute1.SetValue(LANRERIAConvert.ToString(eachRow["GLAttribID1"]), LANRERIAConvert.ToString(eachRow["GLAttribName1"]));
                    eDetail.Attribute.Attribute2.SetValue(LANRERIAConvert.ToString(eachRow["GLAttribID2"]), LANRERIAConvert.ToString(eachRow["GLAttribName2"]));
                    eDetail.Attribute.Attribute3.SetValue(LANRERIAConvert.ToString(eachRow["GLAttribID3"]), LANRERIAConvert.ToString(eachRow["GLAttribName3"]));
                    eDetail.Attribute.Attribute4.SetValue(LANRERIAConvert.ToString(eachRow["GLAttribID4"]), LANRERIAConvert.ToString(eachRow["GLAttribName4"]));
                    eDetail.Attribute.Attribute5.SetValue(LANRERIAConvert.ToString(eachRow["GLAttribID5"]), LANRERIAConvert.ToString(eachRow["GLAttribName5"]));
                    eDetail.Attribute.Attribute6.SetValue(LANRERIAConvert.ToString(eachRow["GLAttribID6"]), LANRERIAConvert.ToString(eachRow["GLAttribName6"]));
                    eDetail.Attribute.Attribute7.SetValue(LANRERIAConvert.ToString(eachRow["GLAttribID7"]), LANRERIAConvert.ToString(eachRow["GLAttribName7"]));
                    eDetail.Attribute.Attribute8.SetValue(LANRERIAConvert.ToString(eachRow["GLAttribID8"]), LANRERIAConvert.ToString(eachRow["GLAttribName8"]));
                    eDetail.Attribute.Attribute9.SetValue(LANRERIAConvert.ToString(eachRow["GLAttribID9"]), LANRERIAConvert.ToString(eachRow["GLAttribName9"]));
                    eDetail.Attribute.Attribute10.SetValue(LANRERIAConvert.ToString(eachRow["GLAttribID10"]), LANRERIAConvert.ToString(eachRow["GLAttribName10"]));
                    eDetail.Function.SetValue(LANRERIAConvert.ToString(eachRow["FunctionID"]), LANRERIAConvert.ToString(eachRow["FunctionName"]));
                    eDetail.Activity.SetValue(LANRERIAConvert.ToString(eachRow["ActivityID"]), LANRERIAConvert.ToString(eachRow["ActivityName"]));
                    eDetail.Description = LANRERIAConvert.ToString(eachRow["Description"]);
                    eDetail.NormalHours = LANRERIAConvert.ToDouble(eachRow["NormalHrs"]);
                    eDetail.OTHours = LANRERIAConvert.ToDouble(eachRow["OTHrs"]);
                    // TotalHours is read from the stored Time column, not computed from
                    // NormalHours plus OTHours.
                    eDetail.TotalHours = LANRERIAConvert.ToDouble(eachRow["Time"]);

                    eInfo.lstDetail.Add(eDetail);
                }

                // Voucher common details are filled only after the details are built, using the
                // authorization input taken from eInfo. Its error text also comes back through
                // sQuery and stops the reply.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(eData, eInfo.InputFor_VoucherAuthorizationInfo(), eInfo.CommonInfo, out sQuery, false);
                if (!string.IsNullOrWhiteSpace(sQuery))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, sQuery));

                // The whole timesheet object, header and lines together, is serialised into
                // JsonDataTable.
                retObject.JsonDataTable = LANRERIAConvert.ClassToJson(eInfo);
                return LANRERIAWebGenericFunction.ReturnOK(retObject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }
        }

    }
}
