/*
 * Serves three payroll service calls: showing a stored full-and-final settlement voucher, updating
 * an employee's status, and running a payroll calculation. Each call first rejects a null
 * argument, then gets extended data from a fresh return object and returns that object early if
 * none comes back. The display call reads one database row into a settlement object and fills its
 * voucher details. The other two hand their work to FWPayrollFunction. Results go back through
 * ReturnWithQuery or ReturnOK.
 */
using System;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa {

	public partial class FWPayrollService : IFWPayrollInterface {

		public LANRERIAServiceRetObject Display_FullAndFinal(string ID) {
            if (ID == null)
                { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID")); }

            string Issues = string.Empty;
            var obj = new LANRERIAWebFullAndFinalInfo();
            // ret starts with code OK and message "Error". It is passed to GetExtendedData,
            // returned as is if that yields null, and carries the JSON to ReturnOK on success.
            var ret = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");

            try {
                 APIExtendedData extendedData = APIExtendedData.GetExtendedData(ret);
                if (extendedData == null)
                    { return FWUtilityFunction.ReturnWithQuery(ret); }

                // The only query parameter is ID, and the database name comes from extendedData.
                // Any non-blank Issues text stops the method below.
                DataSet dataSet = LANRERIAWebDataUtility.GetData(
                    FCADBQueries.LANRERIAGetQuerySubType.DisplayFullAndFinal,
                    extendedData.db_name,
                    new object[] { ID },
                    false,
                    out Issues,
                    true
                );

                // Failures here are returned with code OK, and the Issues text becomes the
                // message.
                if (!(string.IsNullOrWhiteSpace(Issues))) 
                { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, Issues)); }

                if (LANRERIAValidateData.IsNotValidDataSet(dataSet))
                { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Data Not Exist")); }

                // Only the first row of the first table is read. This relies on the
                // IsNotValidDataSet check just above.
                DataRow row = dataSet.Tables[0].Rows[0];

                obj.CommonInfo.ID = ID;
                obj.CommonInfo.VType = LANRERIAMenuMaster.FullAndFinalSettlement;
				obj.CommonInfo.Branch.id = LANRERIAConvert.ToString(row["BranchID"]);
				obj.CommonInfo.Division.id = LANRERIAConvert.ToString(row["DivisionID"]);
				// The voucher number fills itself from this row's columns rather than from one
				// named field.
				obj.CommonInfo.VNo.Display(row);
				obj.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(row["VDate"]);

                obj.Employee.id = LANRERIAConvert.ToString(row["EmpID"]);
				obj.ReleivingDate = LANRERIAConvert.ToDateTimeString(row["ReleivingDate"]);
                obj.OtherDebitsDescription = LANRERIAConvert.ToString(row["OtherDebitDescription"]);
                // Only a stored 1 gives true; 0 or any other number gives false.
                obj.StopInFinance = (LANRERIAConvert.ToInt32(row["StopInFinance"]) == 1) ? true : false;

                // Several column names differ from the property names, for example LeaveSalDays
                // feeds LeaveSalaryDays and LessOtherAmount feeds OtherDebitsAmount. A rename on
                // either side must keep these pairs matched.
                obj.SalaryDays = LANRERIAConvert.ToDouble(row["SalaryDays"]);
                obj.SalaryAmount = LANRERIAConvert.ToDouble(row["SalaryAmount"]);
                obj.LeaveSalaryDays = LANRERIAConvert.ToDouble(row["LeaveSalDays"]);
				obj.LeaveSalaryAmount = LANRERIAConvert.ToDouble(row["LeaveSalAmount"]);
				obj.IndemnityDays = LANRERIAConvert.ToDouble(row["IndemnityDays"]);
				obj.IndemnityAmount = LANRERIAConvert.ToDouble(row["IndemnityAmount"]);
				obj.AddNotificationSalaryDays = LANRERIAConvert.ToDouble(row["AddNoticeDays"]);
				obj.AddNotificationSalaryAmount = LANRERIAConvert.ToDouble(row["AddNoticeAmount"]);
				obj.LessNotificationSalaryDays = LANRERIAConvert.ToDouble(row["LessNoticeDays"]);
				obj.LessNotificationSalaryAmount = LANRERIAConvert.ToDouble(row["LessNoticeAmount"]);
				obj.BonusAmount = LANRERIAConvert.ToDouble(row["BonusAmount"]);
				obj.OtherAdditionAmount = LANRERIAConvert.ToDouble(row["AddOtherAmount"]);
				obj.OtherDebitsAmount = LANRERIAConvert.ToDouble(row["LessOtherAmount"]);
				obj.FinanceDebitsAmount = LANRERIAConvert.ToDouble(row["FinanceDebits"]);
				// NetPayable is read as stored, not recomputed from the amounts around it.
				obj.NetPayable = LANRERIAConvert.ToDouble(row["NetPayable"]);
                obj.LoanAmount = LANRERIAConvert.ToDouble(row["LoanAmount"]);
				obj.LeavePaidDate = LANRERIAConvert.ToDateTimeString(row["LeavePaidDate"]);
				obj.IndemnityPaidDate = LANRERIAConvert.ToDateTimeString(row["IndemnityPaidDate"]);

                // This runs only after CommonInfo is filled, since it works on that object. It
                // overwrites Issues through its out parameter.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(
                    extendedData,
                    obj.InputFor_VoucherAuthorizationInfo(),
                    obj.CommonInfo,
                    out Issues,
                    false
                );

                if (!(string.IsNullOrWhiteSpace(Issues)))
                { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, Issues)); }

                // The object is serialized only when every step above succeeded.
                ret.JsonDataTable = LANRERIAConvert.ClassToJson(obj);
            }
            catch(Exception ex)
            {
                // An exception's message is returned under code OK, like the other failures.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ex.Message));
            }

            return LANRERIAWebGenericFunction.ReturnOK(ret);
        }

        /// <summary>
        /// Groups an amount with a contra debit ledger and a contra credit ledger. Both ledgers
        /// start as new instances, so neither field is null.
        /// </summary>
        private class JVInformation {
            internal double Amount = 0;
            internal LANRERIALedger ContraDebit = new LANRERIALedger();
            internal LANRERIALedger ContraCredit = new LANRERIALedger();
        }

		/// <summary>
		/// Checks the input and extended data, then returns FWPayrollFunction's result through
		/// ReturnWithQuery, not ReturnOK.
		/// </summary>
		public LANRERIAServiceRetObject SaveUpdate_EmployeeStatus(LANRERIAWebUpdateEmployeeStatusInfo info) {
			if (info == null)
			 { return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info")); }

			LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
			APIExtendedData extendedData = APIExtendedData.GetExtendedData(retObj);
			if (extendedData == null) { return FWUtilityFunction.ReturnWithQuery(retObj); }

			return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_EmployeeStatus(extendedData, info));
		}

		public LANRERIAServiceRetObject CalculatePayroll(PayRollInputs input) {
			if (input == null)
				{ return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: input")); }

			LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
			APIExtendedData extendedData = APIExtendedData.GetExtendedData(retObj);
			if (extendedData == null) { return FWUtilityFunction.ReturnWithQuery(retObj); }

			// The third argument is passed as null. The output is serialized without any Issues
			// check and returned through ReturnOK.
			PayRollOutputs info = FWPayrollFunction.CalculatePayRoll(extendedData, input, null);
			retObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);
			return LANRERIAWebGenericFunction.ReturnOK(retObj);
		}
	}
}
