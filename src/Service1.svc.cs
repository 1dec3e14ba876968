/*
 * Serves payroll self-service requests: a duplicate-timesheet check, employee lookup, expense
 * claims, income-tax declarations, leave applications, leave lists and loan data. Most methods
 * follow the same path. They check the inputs, create a default error result, get APIExtendedData
 * (whose db_name picks the database), and then either hand a save to FWPayrollFunction or run a
 * query and turn its rows into an info object sent back as JSON. The display methods take header
 * fields from the first row and build one detail line from each row, then let a shared routine
 * fill in the common voucher or master fields.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Security.Cryptography;
using System.Web;
using System.Web.Script.Serialization;
using LANRERIAIntUtility;

using System.Runtime.InteropServices;



namespace SyreZa
{
    /// <summary>
    /// Service entry points for payroll self-service. Every method returns a
    /// LANRERIAServiceRetObject, passing it through FWUtilityFunction.ReturnWithQuery on failure
    /// paths and through LANRERIAWebGenericFunction.ReturnOK on success. Callers must read the
    /// error code on the returned object, because these methods do not throw.
    /// </summary>
    public partial class FWPayrollService : IFWPayrollInterface
    {
        /// <summary>
        /// Succeeds only when the query finds no rows for this employee, voucher and date. Any
        /// matching row turns the call into an error with the message "Timesheet already entered
        /// for the employee". A successful return carries no data, so callers use only its status.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject IsTimeSheetAlreadyEntered(string employee_id, string vdate, string voucher_id)
        {
            // The three checks reject only null, so empty strings go on to the query unchanged.
            if (employee_id == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.InvalidInput, "InvalidInput: employee_id"));

            if (vdate == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.InvalidInput, "InvalidInput: vdate"));

            if (voucher_id == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.InvalidInput, "InvalidInput: voucher_id"));

            // RetObj starts as a generic error so that, if GetExtendedData yields null, that error
            // object is what the caller receives.
            LANRERIAIntUtility.LANRERIAServiceRetObject RetObj = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");

            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObj);
            if (ExtendedData == null)
                return FWUtilityFunction.ReturnWithQuery(RetObj);

            string ErrorMsg = string.Empty;

            // The parameter array is ordered employee_id, voucher_id, vdate, which is not the
            // order of the method's own parameters. Anyone editing this call has to keep the array
            // order as it is here.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.IsTimeSheetAlreadyEntered, ExtendedData.db_name, new object[] { employee_id,voucher_id,vdate }, false, out ErrorMsg);
            // A non-blank ErrorMsg is checked before the data set is looked at, so a failed query
            // is reported with its own message and is never read as "no timesheet".
            if (!string.IsNullOrWhiteSpace(ErrorMsg))
                return FWUtilityFunction.ReturnWithQuery( new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, ErrorMsg));

            // The negation is deliberate. A valid data set means a timesheet row already exists,
            // which is the failure case. An empty or invalid data set falls through to ReturnOK.
            if (!LANRERIAValidateData.IsNotValidDataSet(ds))            
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Timesheet already entered for the employee"));
            
            return LANRERIAWebGenericFunction.ReturnOK(RetObj);
        }


        /// <summary>
        /// Loads the employee master record as of vdate through
        /// FWPayrollFunction.Display_EmployeeMaster. The record comes back serialized as JSON in
        /// JsonDataTable.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject GetEmployeeInfo(string employee_id,string vdate)
        {
            if (employee_id == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.InvalidInput, "InvalidInput: employee_id"));

            if (vdate == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.InvalidInput, "InvalidInput: vdate"));

            LANRERIAIntUtility.LANRERIAServiceRetObject RetObj = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");

            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObj);
            if (ExtendedData == null)
                return FWUtilityFunction.ReturnWithQuery(RetObj);

            string ErrorMsg = string.Empty;
            // vdate is converted by LANRERIAConvert with no format check in this method. The check
            // above only rejects null, so an empty or malformed string reaches the converter.
            LANRERIAWebEmployeeMasterInfo info = FWPayrollFunction.Display_EmployeeMaster(ExtendedData, employee_id, LANRERIAConvert.ToDateTimeFromString(vdate) , out ErrorMsg);
            // Any message from Display_EmployeeMaster stops the call before info is serialized, so
            // a partly filled record is never returned.
            if (!string.IsNullOrWhiteSpace(ErrorMsg))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, ErrorMsg));

            RetObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);
            return LANRERIAWebGenericFunction.ReturnOK(RetObj);
        }

        /// <summary>
        /// Saves or updates an expense claim by passing it to
        /// FWPayrollFunction.SaveUpdate_ExpenseClaim with false as the third argument. Only a null
        /// info is rejected here; every other check belongs to the called function.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject SaveUpdate_ExpenseClaim(LANRERIAIntUtility.LANRERIAWebExpenseClaimInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAIntUtility.LANRERIAServiceRetObject RetObj = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObj);
            if (ExtendedData == null)
                return FWUtilityFunction.ReturnWithQuery(RetObj);

            // The result of the save, whether success or error, always goes through
            // ReturnWithQuery instead of ReturnOK. Its status is whatever SaveUpdate_ExpenseClaim
            // put on it.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_ExpenseClaim(ExtendedData, info, false));
        }

        /// <summary>
        /// Calls the same SaveUpdate_ExpenseClaim as the save method above. The only difference is
        /// that the third argument is true, so the two service operations share one code path and
        /// differ only by that flag.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject GetFinancePosting_ExpenseClaim(LANRERIAIntUtility.LANRERIAWebExpenseClaimInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAIntUtility.LANRERIAServiceRetObject RetObj = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObj);
            if (ExtendedData == null)
                return FWUtilityFunction.ReturnWithQuery(RetObj);

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_ExpenseClaim(ExtendedData, info, true));
        }

        /// <summary>
        /// Rebuilds an expense claim voucher from one query. Header fields come from the first row,
        /// and each row, the first included, becomes one detail line. For example, a claim with
        /// three expense lines returns three rows that repeat the same header columns. Any
        /// exception, such as a missing column, is caught and returned as an error carrying the
        /// exception message.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject Display_ExpenseClaim(LANRERIAIntUtility.LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode)
        {
            if (ID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));

            string ErrorMsg = string.Empty;
            LANRERIAIntUtility.LANRERIAServiceRetObject RetObj = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObj);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(RetObj);

                // The query gets ID and the GetHashCode value of Vtype, not the enum itself.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtExpencesClaim, ExtendedData.db_name, new object[] { ID, Vtype.GetHashCode() }, false, out ErrorMsg);
                if (!string.IsNullOrWhiteSpace(ErrorMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, ErrorMsg));

                // An empty or invalid result is reported as an Error with the text "Data Not
                // Exist". Display_IT_Declaration uses the data_not_exists code for the same case.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))                
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Data Not Exist"));

                LANRERIAWebExpenseClaimInfo info = new LANRERIAWebExpenseClaimInfo();

                DataRow row = ds.Tables[0].Rows[0];
                // CommonInfo.ID is set to the requested ID in every case, even in copy mode. Only
                // the detail IDs below change in copy mode.
                info.CommonInfo.ID = ID;
                info.CommonInfo.VType = Vtype;

                info.CommonInfo.Division.id = LANRERIAConvert.ToString(row["DivisionID"]);
                info.CommonInfo.Branch.id = LANRERIAConvert.ToString(row["BranchID"]);
                // VNo.Display reads its own columns from the header row.
                info.CommonInfo.VNo.Display(row);
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(row["VDate"]);
                info.CommonInfo.Narration = LANRERIAConvert.ToString(row["Narration"]);
                info.Tender.id = LANRERIAConvert.ToString(row["TenderID"]);
                info.User.id = LANRERIAConvert.ToString(row["UserID"]);
                info.Currency.id = LANRERIAConvert.ToString(row["CurID"]);
                // A stored rate of 0 is replaced with 1. So 0 gives 1, while 82.5 stays 82.5.
                info.ConversionRate = LANRERIAConvert.ToDouble(row["LocalConvRate"]) != 0 ? LANRERIAConvert.ToDouble(row["LocalConvRate"]) : 1;
                // ExpenseType and GSTType are cast straight from integers, so any stored number
                // becomes an enum value, even one with no named member.
                info.ExpensesType = (LANRERIAExpensesType)LANRERIAConvert.ToInt32(row["ExpenseType"]);
                info.GSTType = (PurchaseGSTType)LANRERIAConvert.ToInt32(row["GSTType"]);
                info.Party.id = LANRERIAConvert.ToString(row["PartyID"]);
                info.PlaceOfSupply.id = LANRERIAConvert.ToString(row["PlaceOfSupplyID"]);

                // This loop starts again at row 0, so the first row supplies both the header and
                // the first detail line.
                foreach (DataRow row_dt in ds.Tables[0].Rows)
                {
                    LANRERIAWebExpenseClaimDetail dt = new LANRERIAWebExpenseClaimDetail()
                    {
                        ID = CopyDocumentMode ? Guid.Empty.ToString() : LANRERIAConvert.ToString(row_dt["DetailID"])
                    };
                    dt.ExpenseHead.SetValue(LANRERIAConvert.ToString(row_dt["ExpenseID"]), LANRERIAConvert.ToString(row_dt["ExpencesName"]));
                    dt.Ledger.SetValue(LANRERIAConvert.ToString(row_dt["GLID"]), LANRERIAConvert.ToString(row_dt["GLName"]));
                    dt.SubLedger_Party.SetValue(LANRERIAConvert.ToString(row_dt["SLID"]), LANRERIAConvert.ToString(row_dt["SLName"]));
                    dt.Remark = LANRERIAConvert.ToString(row_dt["DetailNarration"]);
                    dt.Amount = LANRERIAConvert.ToDouble(row_dt["DetailAmount"]);
                    dt.InvoiceNo = LANRERIAConvert.ToString(row_dt["InvNo"]);
                    dt.InvoiceDate = LANRERIAConvert.ToDateTimeString(row_dt["InvDate"]);
                    dt.Attribute.Employee.SetValue(LANRERIAConvert.ToString(row_dt["EmpID"]), LANRERIAConvert.ToString(row_dt["EmpName"]));
                    
                    // Reads ten attribute pairs, from GLAttribID1/GLAttribName1 to
                    // GLAttribID10/GLAttribName10. All twenty columns must be in the result,
                    // because a missing column name makes the DataRow indexer throw, and the catch
                    // below turns that into an error.
                    for (int iCounter = 1; iCounter <= 10; iCounter++)
                        dt.Attribute.SetAttribute(iCounter, new IDName(LANRERIAConvert.ToString(row_dt["GLAttribID" + iCounter]), LANRERIAConvert.ToString(row_dt["GLAttribName" + iCounter])));

                    dt.Item.SetValue(LANRERIAConvert.ToString(row_dt["ItemID"]), LANRERIAConvert.ToString(row_dt["ItemName"]));
                    dt.Taxcode.SetValue(LANRERIAConvert.ToString(row_dt["TaxcodeID"]), LANRERIAConvert.ToString(row_dt["TaxcodeName"]));
                    dt.Taxable = LANRERIAConvert.ToDouble(row_dt["Taxable"]);
                    dt.TaxRate = LANRERIAConvert.ToDouble(row_dt["TaxRate"]);
                    dt.TaxAmount = LANRERIAConvert.ToDouble(row_dt["TaxAmount"]);
                    info.lstDetail.Add(dt);
                }

                // Runs after the header and details are filled, because it is handed
                // info.InputFor_VoucherAuthorizationInfo() and CommonInfo. If it reports an error,
                // the fully built info is thrown away.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(ExtendedData, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out ErrorMsg, false);

                if (!string.IsNullOrWhiteSpace(ErrorMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, ErrorMsg));

                RetObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(RetObj);
            }
            catch (Exception ex)
            {
                // Exceptions come back as an Error result carrying only ex.Message. They are not
                // rethrown.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Saves an income-tax declaration through FWPayrollFunction.SaveUpdate_IT_Declaration. It
        /// uses the same null check and ExtendedData check as the other save methods.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject SaveUpdate_IT_Declaration(LANRERIAIntUtility.LANRERIAWebITDeclarationInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAIntUtility.LANRERIAServiceRetObject RetObj = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObj);
            if (ExtendedData == null)
                return FWUtilityFunction.ReturnWithQuery(RetObj);

            // The status of the returned object comes from SaveUpdate_IT_Declaration, and
            // ReturnWithQuery wraps it in every case.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_IT_Declaration(ExtendedData, info));
        }

        /// <summary>
        /// Loads one employee's income-tax declaration for a year. The header, including twelve
        /// monthly HRA values, comes from the first row. The rows are then split into deduction
        /// lines and other-income lines.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject Display_IT_Declaration(string employee_id, int year)
        {
            if (employee_id == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.InvalidInput, "InvalidInput: employee_id"));

            // Accepts only years 2001 through 2999. For example, 2000 and 3000 are both rejected
            // as InvalidInput, while 2024 passes.
            if (year <= 2000 || year >= 3000)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.InvalidInput, "InvalidInput: year"));

            string ErrorMsg = string.Empty;
            LANRERIAIntUtility.LANRERIAServiceRetObject RetObj = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObj);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(RetObj);

                var ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayITDeclaration, ExtendedData.db_name, new object[] { employee_id, year }, false, out ErrorMsg);
                if (!string.IsNullOrWhiteSpace(ErrorMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, ErrorMsg));

                // No declaration for the given employee and year gives the data_not_exists code
                // with an empty message. Callers can tell this apart from a real error.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.data_not_exists, ""));

                LANRERIAWebITDeclarationInfo info = new LANRERIAWebITDeclarationInfo();
                var row = ds.Tables[0].Rows[0];
                // CommonInfo.ID is taken from the VID column, not from the input, because the
                // declaration is looked up by employee and year and not by its own ID.
                info.CommonInfo.ID = LANRERIAConvert.ToString(row["VID"]);
                info.VDate = LANRERIAConvert.ToDateTimeString(row["Date"]);
                info.TaxableIncome = LANRERIAConvert.ToDouble(row["Taxable"]);
                info.Surcharge = LANRERIAConvert.ToDouble(row["Surcharge"]);
                info.PF = LANRERIAConvert.ToDouble(row["PF"]);
                info.TDS = LANRERIAConvert.ToDouble(row["TDS"]);
                info.EDUCess = LANRERIAConvert.ToDouble(row["EDUCess"]);
                info.EarningInterestOnSaving = LANRERIAConvert.ToDouble(row["EarningIntOnSaving"]);

                // The twelve HRA fields run April to March and are read one column each from the
                // header row.
                info.HRAApr = LANRERIAConvert.ToDouble(row["HRAApr"]);
                info.HRAMay = LANRERIAConvert.ToDouble(row["HRAMay"]);
                info.HRAJun = LANRERIAConvert.ToDouble(row["HRAJun"]);
                info.HRAJul = LANRERIAConvert.ToDouble(row["HRAJul"]);
                info.HRAAug = LANRERIAConvert.ToDouble(row["HRAAug"]);
                info.HRASep = LANRERIAConvert.ToDouble(row["HRASep"]);
                info.HRAOct = LANRERIAConvert.ToDouble(row["HRAOct"]);
                info.HRANov = LANRERIAConvert.ToDouble(row["HRANov"]);
                info.HRADec = LANRERIAConvert.ToDouble(row["HRADec"]);
                info.HRAJan = LANRERIAConvert.ToDouble(row["HRAJan"]);
                info.HRAFeb = LANRERIAConvert.ToDouble(row["HRAFeb"]);
                info.HRAMar = LANRERIAConvert.ToDouble(row["HRAMar"]);

                // The header's Approved and ApprovalRemark come from the first row. Deduction and
                // income lines read the same column names from their own rows.
                info.Approved = LANRERIAConvert.ToInt32(row["Approved"]);
                info.ApprovalRemark = LANRERIAConvert.ToString(row["ApprovalRemark"]);

                // Rows that have a DeductionID are deduction lines. Rows without one are read as
                // other-income lines only when OtherIncome is non-empty, so a row with neither
                // contributes to no list. GetData has given a NULL DeductionID the empty id.
                var deductions = ds.Tables[0].Select("DeductionID <> '00000000-0000-0000-0000-000000000000'");
                if (deductions != null && deductions.Length >= 0)
                {
                    foreach (var drResult in deductions)
                    {
                        // Each deduction line gets its ID and name from DeductionID and Deduction,
                        // plus its own amount and approval fields.
                        LANRERIAWebITDeclarationDeductionDetail deduct = new LANRERIAWebITDeclarationDeductionDetail();
                        deduct.Deduction.SetValue(LANRERIAConvert.ToString(drResult["DeductionID"]), LANRERIAConvert.ToString(drResult["Deduction"]));
                        deduct.Amount = LANRERIAConvert.ToDouble(drResult["Amount"]);
                        deduct.Approved = LANRERIAConvert.ToInt32(drResult["Approved"]);
                        deduct.ApprovalRemark = LANRERIAConvert.ToString(drResult["ApprovalRemark"]);
                        info.DeductionDetail.Add(deduct);
                    }
                }

                // This filter and the deduction filter above split rows on the same DeductionID
                // literal, so no row can land in both lists.
                var Incomes = ds.Tables[0].Select("DeductionID = '00000000-0000-0000-0000-000000000000' And OtherIncome <> ''");
                if (Incomes != null && Incomes.Length >= 0)
                {
                    foreach (var drResult in Incomes)
                    {
                        // Income lines have no ID. They are identified only by the OtherIncome
                        // text, which becomes Description.
                        LANRERIAWebITDeclarationIncomeDetail income = new LANRERIAWebITDeclarationIncomeDetail();
                        income.Description = LANRERIAConvert.ToString(drResult["OtherIncome"]);
                        income.Amount = LANRERIAConvert.ToDouble(drResult["Amount"]);
                        income.Approved = LANRERIAConvert.ToInt32(drResult["Approved"]);
                        income.ApprovalRemark = LANRERIAConvert.ToString(drResult["ApprovalRemark"]);
                        info.IncomeDetail.Add(income);
                    }
                }

                // Uses DisplayMasterCommon, not DisplayVoucherCommon as the voucher displays do,
                // to fill the shared fields of CommonInfo.
                LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(ExtendedData, info.CommonInfo, out ErrorMsg);

                if (!string.IsNullOrWhiteSpace(ErrorMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, ErrorMsg));

                RetObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(RetObj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Saves a leave application through FWPayrollFunction.SaveUpdate_LeaveApplication. The
        /// returned object is wrapped by ReturnWithQuery whatever its status.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject SaveUpdate_LeaveApplication(LANRERIAIntUtility.LANRERIAWebLeaveApplicationInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAIntUtility.LANRERIAServiceRetObject RetObj = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObj);
            if (ExtendedData == null)
                return FWUtilityFunction.ReturnWithQuery(RetObj);

            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_LeaveApplication(ExtendedData, info));
        }

        /// <summary>
        /// Rebuilds a leave application. Header fields come from the first row, and each row
        /// becomes one leave detail line, with the first row again serving both roles. Detail IDs
        /// are always the stored DetailID values. Exceptions are caught and returned as Error
        /// results.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject Display_LeaveApplication(LANRERIAIntUtility.LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode)
        {
            if (ID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));

            string ErrorMsg = string.Empty;
            LANRERIAIntUtility.LANRERIAServiceRetObject RetObj = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObj);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(RetObj);

                // Only ID is passed to the query. Vtype is copied into CommonInfo.VType below but
                // does not filter the rows.
                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayEtLeave, ExtendedData.db_name, new object[] { ID }, false, out ErrorMsg);
                if (!string.IsNullOrWhiteSpace(ErrorMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, ErrorMsg));

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Data Not Exist"));

                LANRERIAWebLeaveApplicationInfo info = new LANRERIAWebLeaveApplicationInfo();

                DataRow row = ds.Tables[0].Rows[0];
                info.CommonInfo.ID = ID;
                info.CommonInfo.VType = Vtype;
                info.CommonInfo.Branch.id = LANRERIAConvert.ToString(row["BranchID"]);
                info.CommonInfo.Division.id = LANRERIAConvert.ToString(row["DivisionID"]);
                info.Employee.id = LANRERIAConvert.ToString(row["EmpID"]);
                info.Remark = LANRERIAConvert.ToString(row["Remark"]);
                info.RemarkToFinance = LANRERIAConvert.ToString(row["RemarkToFinance"]);
                info.ResumeDate = LANRERIAConvert.ToDateTimeString (row["ResumeDate"]);
                info.CommonInfo.VNo.Display(row);
                // PayOption, LeaveIn and LeavePeriodType are cast straight from stored integers
                // into their enums.
                info.PayOption = (LANRERIALeavePayOption)LANRERIAConvert.ToInt32(row["PayOption"]);
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(row["VDate"]);

                foreach (DataRow row_dt in ds.Tables[0].Rows)
                {
                    LANRERIAWebLeaveApplicationDetail dt = new LANRERIAWebLeaveApplicationDetail()
                    {
                        ID = LANRERIAConvert.ToString(row_dt["DetailID"]),
                        FromDate = LANRERIAConvert.ToDateTimeString(row_dt["FromDate"]),
                        ToDate = LANRERIAConvert.ToDateTimeString(row_dt["ToDate"]),
                        Days = LANRERIAConvert.ToDouble(row_dt["Period"]),
                        LeaveIn = (LeaveIn)LANRERIAConvert.ToInt32(row_dt["LeaveIn"]),
                        Amount = LANRERIAConvert.ToDouble(row_dt["Amount"]),
                        Rate = LANRERIAConvert.ToDouble(row_dt["Rate"]),
                        Reason = LANRERIAConvert.ToString(row_dt["Reason"]),
                        LeavePeriodType = (LANRERIALeavePeriodType)LANRERIAConvert.ToInt32(row_dt["LeavePeriodType"])
                    };
                    // LeaveCode gets both the ID and the display name from the row, so the client
                    // needs no second lookup for leave names.
                    dt.LeaveCode.SetValue(LANRERIAConvert.ToString(row_dt["LeaveID"]), LANRERIAConvert.ToString(row_dt["LeaveName"]));

                    info.lstDetail.Add(dt);
                }

                // Fills the shared voucher fields after the detail lines are built. An error here
                // discards the whole application.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(ExtendedData, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out ErrorMsg, false);

                if (!string.IsNullOrWhiteSpace(ErrorMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, ErrorMsg));

                RetObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(RetObj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Returns the ID and Name of leave types the employee can apply for. These are the leaves
        /// linked to the employee in PayMstEmployeeLeaveApplicable, plus the default unpaid leave,
        /// with Type 1 leaves excluded.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject GetLeaveApplicableForEmployee(string emp_id)
        {
            string ErrorMsg = string.Empty;
            // emp_id must pass IsValidGUID before it is put into the query text. A failure here
            // returns Error, not InvalidInput.
            if (!LANRERIAValidateData.IsValidGUID(emp_id))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error,"Invalid Input: emp_id"));

            LANRERIAIntUtility.LANRERIAServiceRetObject RetObj = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObj);
            if (ExtendedData == null)
                return FWUtilityFunction.ReturnWithQuery(RetObj);

            // The Type <> 1 condition is joined by AND to the whole OR group. So a Type 1 row is
            // excluded even if it is the default unpaid leave or is linked to the employee.
            string Qry = "Select ID, Name " +
                " From PayMstLeave " +
                " Where Type <> 1 " +
                " And ((" +
                "PayMstLeave.ID IN (Select LeaveID From PayMstEmployeeLeaveApplicable Where EmpID = '" + emp_id + "') " +
                " OR PayMstLeave.ID = '" + LANRERIAGuidConstants.DefUnpaidLeaveID + "' " +
                ")) ";

            // The query text goes through FWDataFunctions.GetMiscData instead of a named query
            // subtype.
            DataSet ds = FWDataFunctions.GetMiscData(Qry, ExtendedData.db_name, out ErrorMsg);

            if (!string.IsNullOrWhiteSpace(ErrorMsg))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, ErrorMsg));

            // There is no empty-result check here, so an employee with no matching leave types
            // gets OK with an empty table serialized.
            RetObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
            return LANRERIAWebGenericFunction.ReturnOK(RetObj);
        }

        /// <summary>
        /// Returns the loan detail rows for LoanTypeID as serialized table JSON. The query result
        /// is sent back whole, with no mapping into an info object.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject GetLoanTypeInfo(string LoanTypeID)
        {
            if (LoanTypeID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.InvalidInput, "InvalidInput: LoanTypeID"));

            string ErrorMsg = string.Empty;
            LANRERIAServiceRetObject RetObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

            try
            {
                APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObj);
                if (ExtendedData == null)
                    return FWUtilityFunction.ReturnWithQuery(RetObj);

                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectLoanDetail, ExtendedData.db_name, new object[] { LoanTypeID }, false, out ErrorMsg);
                if (!string.IsNullOrWhiteSpace(ErrorMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ErrorMsg));

                // Unlike the leave list, no rows is treated as an Error with the text "Data Not
                // Exist".
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Data Not Exist"));
                
                // Every column of the first table is serialized, so any column added to the query
                // reaches the client without changes here.
                RetObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(RetObj);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Saves a loan application through FWPayrollFunction.SaveUpdate_LoanApplication, after the
        /// same null check and ExtendedData check as the other save methods.
        /// </summary>
        public LANRERIAIntUtility.LANRERIAServiceRetObject SaveUpdate_LoanApplication(LANRERIAIntUtility.LANRERIAWebLoanApplicationInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAIntUtility.LANRERIAServiceRetObject RetObj = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.Error, "Error");
            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(RetObj);
            if (ExtendedData == null)
                return FWUtilityFunction.ReturnWithQuery(RetObj);

            // As with the other saves, the status on the returned object comes from the called
            // function, and ReturnWithQuery wraps it in every case.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_LoanApplication(ExtendedData, info));
        }


    }
}
