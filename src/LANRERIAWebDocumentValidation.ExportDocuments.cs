/*
 * Validates incoming documents before they are saved and reports the first problem found as a
 * LANRERIAServiceRetObject. A failed check returns OperationFailed with a message, and a passed
 * check returns NoError with an empty message. The two private leave helpers check an employee's
 * existing leave and the limit on consecutive leave days. Each internal validator loads the
 * document setup and the company-division setup, then writes the consolidation conversion rate for
 * the voucher date into the input, then runs DocumentCommonValidation, then runs any checks of its
 * own. Validators change their input: the conversion rate, and for cash/bank vouchers the
 * narration and the line sequence numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class LANRERIAWebDocumentValidation
    {
        #region Pay Emp Master
        /// <summary>
        /// Looks up an existing leave for the employee through the SelectIsEmployeeAlreadyOnLeave
        /// query, passing empID and VoucherID in that order. A query error fails the check with the
        /// returned error text, and an empty or invalid result passes. If a row exists, a pending
        /// approval always fails. Any other status fails unless the leave entry document setup
        /// allows multiple open leaves.
        /// </summary>
        private static LANRERIAServiceRetObject EmployeeAlreadyOnLeave(APIExtendedData apiData, Guid empID, Guid VoucherID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            DataSet dsInfo = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectIsEmployeeAlreadyOnLeave, apiData.db_name,
                new object[] { empID, VoucherID }, false, out strErrorInfo, true);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }
            if (LANRERIAValidateData.IsNotValidDataSet(dsInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
            }
            // Only the first returned row is inspected. The approval status is compared with the
            // enum's GetHashCode, which for an int-backed enum is its numeric value.
            if (LANRERIAConvert.ToInt32(dsInfo.Tables[0].Rows[0]["ApprovalStatus"]) == LANRERIAApprovalStatus.PendingForApproval.GetHashCode())
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Leave already applied and pending for approval");
            }
            // The setup is always read for the PayEntry_Leave_10011 menu, whatever the voucher
            // type. AllowMultipleOpenLeave must be exactly Yes for an existing non-pending leave
            // to be accepted.
            if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, LANRERIAMenuMaster.PayEntry_Leave_10011, out strErrorInfo).AllowMultipleOpenLeave != LANRERIAYesNo.Yes)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Employee already on leave");
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }

        /// <summary>
        /// Rejects an application that would give the employee more consecutive days of one leave
        /// type than that type's ContinueLeave limit. Days from the new application lines and from
        /// the employee's recorded leave are merged per leave type and sorted. The longest run of
        /// consecutive days is then compared with the limit. Only days in the voucher date's month
        /// and year are counted.
        /// </summary>
        private static LANRERIAServiceRetObject LeaveInContinuation(APIExtendedData apiData, LANRERIAWebLeaveApplicationInfo info, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // Returns every leave type whose ContinueLeave is above 1, left-joined to this
            // employee's leave detail rows. A type yields one row per recorded leave period, or a
            // single row with null dates when the employee has none. Types with a limit of 0, 1 or
            // null never appear, so they are never checked.
            DataSet dsInfo = FWDataFunctions.GetMiscData(@"Select LM.ID, LM.Name, LM.ContinueLeave, L.FromDate, L.ToDate 
                                                                 From PayMstLeave LM 
                                                                 LEFT OUTER JOIN PayEtLeaveDetail L ON (L.LeaveID = LM.ID And L.EmpID = '" + LANRERIAConvert.ToGuid(info.Employee.id) + @"')
                                                                 Where ISNULL(LM.ContinueLeave,0) > 1 ", apiData.db_name, out strErrorInfo, true);

            // A query error fails the check with the error text; no limited leave types at all
            // means there is nothing to enforce.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }
            if (LANRERIAValidateData.IsNotValidDataSet(dsInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
            }

            // Maps each limited leave type ID to its distinct days within the voucher month. The
            // Contains checks below keep every list free of duplicates, which the run counting
            // relies on.
            Dictionary<Guid, List<DateTime>> dicContinueHoliday = new Dictionary<Guid, List<DateTime>>();

            // The voucher date fixes the month that is examined. A run from 30 January to 2
            // February, on a February voucher, contributes only 1 and 2 February.
            DateTime dtVoucherDate = LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate);
            foreach (LANRERIAWebLeaveApplicationDetail detail in info.lstDetail)
            {
                Guid leaveId = LANRERIAConvert.ToGuid(detail.LeaveCode.id);

                // Application lines whose leave type is not in the result have no limit and are
                // skipped.
                DataRow[] dr = dsInfo.Tables[0].Select(@"ID = '" + leaveId + "'");
                if (dr == null || dr.Length == 0)
                {
                    continue;
                }

                if (!dicContinueHoliday.ContainsKey(leaveId))
                {
                    dicContinueHoliday.Add(leaveId, new List<DateTime>());
                }

                // Adds each day of the applied range, both ends included. A range whose FromDate
                // is after its ToDate adds nothing.
                for (DateTime dt = LANRERIAConvert.ToDateTimeFromString(detail.FromDate); dt <= LANRERIAConvert.ToDateTimeFromString(detail.ToDate); dt = dt.AddDays(1))
                {
                    if (dt.Month == dtVoucherDate.Month && dt.Year == dtVoucherDate.Year && !dicContinueHoliday[leaveId].Contains(dt))
                    {
                        dicContinueHoliday[leaveId].Add(dt);
                    }
                }

                // Adds the days of every recorded leave period of the same type, so a new
                // application that touches an earlier leave is counted as one longer run.
                foreach (DataRow drHoliday in dr)
                {
                    for (DateTime dt = LANRERIAConvert.ToDateTime(drHoliday["FromDate"]); dt <= LANRERIAConvert.ToDateTime(drHoliday["ToDate"]); dt = dt.AddDays(1))
                    {
                        if (dt.Month == dtVoucherDate.Month && dt.Year == dtVoucherDate.Year && !dicContinueHoliday[leaveId].Contains(dt))
                        {
                            dicContinueHoliday[leaveId].Add(dt);
                        }
                    }
                }
            }

            // None of the application lines used a leave type with a limit.
            if (!(dicContinueHoliday.Count > 0))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
            }

            foreach (Guid leaveId in dicContinueHoliday.Keys)
            {
                // Looks the leave type up again to read its limit and display name from the first
                // matching row.
                DataRow[] dr = dsInfo.Tables[0].Select(@"ID = '" + leaveId + "'");
                if (dr == null || dr.Length == 0)
                {
                    continue;
                }

                int iMaxContinueHoliday = LANRERIAConvert.ToInt32(dr[0]["ContinueLeave"]);
                // The query already keeps only limits above 1, so this skip only guards against a
                // value that converts to 1 or less.
                if (!(iMaxContinueHoliday > 1))
                {
                    continue;
                }

                List<DateTime> lstdtHoliday = dicContinueHoliday[leaveId];
                // Sorting puts consecutive days next to each other. Because the list has no
                // duplicates, each step is either exactly one day or a gap.
                lstdtHoliday.Sort();

                // Worked example with a limit of 3: days 5, 6, 7, 8 give counts 1, 2, 3, 4 and
                // fail on the 8th. Days 5, 6, 8, 9 give counts 1, 2, 1, 2 and pass.
                int iCountOfContinuation = 1;
                // DBMinimumDate marks that no day has been seen yet, so the first day keeps the
                // count at 1.
                DateTime dtPre = LANRERIAConvert.DBMinimumDate;
                foreach (DateTime dt in lstdtHoliday)
                {
                    if (dtPre != LANRERIAConvert.DBMinimumDate)
                    {
                        // Only a gap of exactly one day extends the run; any larger gap starts a
                        // new run at 1.
                        if (dtPre.AddDays(1.0) == dt)
                        {
                            iCountOfContinuation++;
                        }
                        else
                        {
                            iCountOfContinuation = 1;
                        }
                    }
                    // Checked after every day, so the failure comes as soon as a run passes the
                    // limit. The message names the leave type and its limit.
                    if (iCountOfContinuation > iMaxContinueHoliday)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Continue Leaves allowed in " + dr[0]["Name"] + " is " + iMaxContinueHoliday + " only");
                    }

                    dtPre = dt;
                }
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }


        #endregion

        #region CashBankVoucher

        /// <summary>
        /// Validates a cash or bank voucher in a fixed order: setups, conversion rate, common
        /// validation, journal balance, default narration, negative cash balance, negative bank
        /// balance, then each ledger line. Later steps depend on the rate, the narration and the
        /// line sequences written by earlier steps. The first failing step decides the returned
        /// result.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateCashBankVoucher(APIExtendedData apiData, LANRERIAWebCashBankVoucherInfo info)
        {
            string strErrorInfo = "";
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrorInfo);
            // A setup that cannot be loaded stops validation before anything in the input is
            // changed.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Conversion Setting
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData
                                                                    ,LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out strErrorInfo);
            // The conversion rate for the voucher date has just been written into
            // VoucherProcessVariables; if getting it reported an error, validation stops and the
            // input keeps whatever value was assigned.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Common Validation
            LANRERIAServiceRetObject objCommonRet = DocumentCommonValidation(apiData, info.CommonInfo.VType
                , info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo(companyDivisionSetup.Finance.UseBankReceiptPaymentAsJournal));

            // The authorization input built for the common validation depends on the company's
            // UseBankReceiptPaymentAsJournal setting.
            if (objCommonRet.ReturnCode != LANRERIAServiceError.NoError)
            {
                return objCommonRet;
            }

            // When bank receipts and payments are treated as journals, Cash and Bank vouchers must
            // balance. All debit amounts and all credit amounts are summed over every line and
            // compared through ToLANRERIARound with 3 as the precision, not by exact double
            // equality.
            if (companyDivisionSetup.Finance.UseBankReceiptPaymentAsJournal == LANRERIAYesNo.Yes &&
                (info.CommonInfo.VType == LANRERIAMenuMaster.CashVoucher_21003 || info.CommonInfo.VType == LANRERIAMenuMaster.BankVoucher_21004)
                )
            {
                double dDebitTotal = 0;
                double dCreditTotal = 0;

                foreach (LANRERIAWebDocLedgerDetail detail in info.Detail)
                {
                    dDebitTotal += detail.DebitAmount;
                    dCreditTotal += detail.CreditAmount;
                }

                if (LANRERIAConvert.ToLANRERIARound(dDebitTotal, 3) != LANRERIAConvert.ToLANRERIARound(dCreditTotal, 3))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Debit/Credit must be equal");
                }
            }

            // A blank or whitespace narration is replaced in the input by a default. The default
            // is built from the document numbering setup and the document setup's
            // DefaultNarration.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out strErrorInfo)), docSetup.DefaultNarration);
            }

            // The negative cash check receives all lines, the cash/bank ledger, the voucher ID,
            // the branch and the voucher date. It runs before the bank check, so a cash failure is
            // reported first.
            objCommonRet = CheckForNegativeCashBalance(apiData, info.Detail, LANRERIAConvert.ToGuid(info.CBLedger.id), LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAConvert.ToGuid(info.CommonInfo.Branch.id)
                , LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate));

            if (objCommonRet.ReturnCode != LANRERIAServiceError.NoError)
            {
                return objCommonRet;
            }

            // The bank balance check takes the same inputs except the branch.
            objCommonRet = CheckForNegativeBankBalance(apiData, info.Detail, LANRERIAConvert.ToGuid(info.CBLedger.id), LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate));

            if (objCommonRet.ReturnCode != LANRERIAServiceError.NoError)
            {
                return objCommonRet;
            }

            LANRERIADocumentProperty docProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);

            // Lines are renumbered 1..n in list order, overwriting any incoming Sequence.
            // ClickedRowSequence then tells each validation which row of lstDetails it is checking
            // while it can still see the whole list.
            int iSequence = 0;
            // Ledger Detail Input Validation
            foreach (LANRERIAWebDocLedgerDetail objDetail in info.Detail)
            {
                iSequence++;
                objDetail.Sequence = iSequence;

                LANRERIAInputFor_LedgerDetailValidation objInput = new LANRERIAInputFor_LedgerDetailValidation();
                objInput.ClickedRowSequence = objDetail.Sequence;
                objInput.CompanyDivisionSetup = companyDivisionSetup;
                objInput.DocumentProperty = docProperty;
                objInput.DocumentSetup = docSetup;
                objInput.IsGridEdit = true;
                objInput.lstDetails = info.Detail;
                objInput.VoucherDate = info.CommonInfo.VDate;
                objInput.BranchID = info.CommonInfo.Branch.id;
                objInput.VoucherID = info.CommonInfo.ID;
                objInput.vtype = info.CommonInfo.VType;
                // The && means the party master is only read when the line has a valid party GUID.
                // A line without a party is never treated as having sub-parties.
                objInput.IsSubPartyApplicable = LANRERIAValidateData.IsValidGUID(objDetail.Party.id) && LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, objDetail.Party.id, out strErrorInfo).SubPartyApplicable;
                // The ledger attribute setup is fetched again for every line and attached to that
                // line's input.
                objInput.GLAttributeSetup = LANRERIAWebServiceStaticData.GetLedgerAttributeSetup(apiData, out strErrorInfo);

                // Each line passes two checks in turn, its own IsValid and then
                // FWDataFunctions.LedgerDetailInputIsValid. The first failing line ends the whole
                // validation, so later lines are not checked.
                objCommonRet = objDetail.IsValid(objInput);

                if (objCommonRet.ReturnCode != LANRERIAServiceError.NoError)
                {
                    return objCommonRet;
                }

                objCommonRet = FWDataFunctions.LedgerDetailInputIsValid(apiData, objInput, objDetail);
                if (objCommonRet.ReturnCode != LANRERIAServiceError.NoError)
                {
                    return objCommonRet;
                }
            }

            // Every line passed both checks.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }
        #endregion

        #region Exports

        /// <summary>
        /// Validates a bill of exchange with only the shared preamble: setups, conversion rate and
        /// common validation. Any failure among them is returned, and anything else passes.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateExportBillofExchange(APIExtendedData apiData, LANRERIAWebExportBillofExchange info)
        {
            string strErrorInfo = "";
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Conversion Setting
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData
                , LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Common Validation
            LANRERIAServiceRetObject objCommonRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo
                , info.InputFor_VoucherAuthorizationInfo());

            // A common validation failure is passed back unchanged, message and code included.
            if (objCommonRet.ReturnCode != LANRERIAServiceError.NoError)
            {
                return objCommonRet;
            }

            Dictionary<Guid, OrderInfo> dicOrdInfo = new Dictionary<Guid, OrderInfo>();
            string strInSQL = string.Empty;

            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }

        /// <summary>
        /// Validates an export covering letter with the shared preamble alone. The conversion rate
        /// is still written into the input before the common validation runs.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateExportCoveringLetter(APIExtendedData apiData, LANRERIAWebExportCoveringLetter info)
        {
            string strErrorInfo = "";
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Conversion Setting
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData
                , LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Common Validation
            LANRERIAServiceRetObject objCommonRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo
                , info.InputFor_VoucherAuthorizationInfo());

            // Passing the common validation is enough for a covering letter to be accepted.
            if (objCommonRet.ReturnCode != LANRERIAServiceError.NoError)
            {
                return objCommonRet;
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }

        /// <summary>
        /// Validates a master dispatch detail document through the same sequence of setup loads,
        /// conversion rate and common validation, with no further checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateExportMasterDispatchDetail(APIExtendedData apiData, LANRERIAWebExportMasterDispatchDetail info)
        {
            string strErrorInfo = "";
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Conversion Setting
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData
                , LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Common Validation
            LANRERIAServiceRetObject objCommonRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo
                , info.InputFor_VoucherAuthorizationInfo());

            // The result of DocumentCommonValidation is the result of the whole validation for
            // this document type.
            if (objCommonRet.ReturnCode != LANRERIAServiceError.NoError)
            {
                return objCommonRet;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }

        /// <summary>
        /// Validates an individual dispatch detail document the same way as the master dispatch
        /// detail: setup loads, conversion rate, then common validation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateExportIndividualDispatchDetail(APIExtendedData apiData, LANRERIAWebExportIndividualDispatchDetail info)
        {
            string strErrorInfo = "";
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Conversion Setting
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData
                 , LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Common Validation
            LANRERIAServiceRetObject objCommonRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo
                , info.InputFor_VoucherAuthorizationInfo());

            if (objCommonRet.ReturnCode != LANRERIAServiceError.NoError)
            {
                return objCommonRet;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }

        /// <summary>
        /// Validates a shipping packing list and then checks its quantities per order item. The
        /// total quantity shipped on this list, plus what other packing lists already shipped, must
        /// fit within the order quantity raised by its tolerance percentages. For lists without a
        /// pre-plan, the shipped total must also fit within the finished-goods stock.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateShippingPackingList(APIExtendedData apiData, LANRERIAWebExportShippingPackingList info)
        {
            string strErrorInfo = "";
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Conversion Setting
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData
                 , LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Common Validation
            LANRERIAServiceRetObject objCommonRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo
                , info.InputFor_VoucherAuthorizationInfo());

            // Quantity checks run only after the common validation has passed.
            if (objCommonRet.ReturnCode != LANRERIAServiceError.NoError)
            {
                return objCommonRet;
            }

            Dictionary<Guid, OrderInfo> dicOrdInfo = new Dictionary<Guid, OrderInfo>();
            string strInSQL = string.Empty;

            //Validation check order Qty against Ship Qty
            foreach (LANRERIAWebExportShippingPackingListDetail oDet in info.Detail)
            {
                // Lines are grouped by OrderItem. The first line of an order item sets its order
                // quantity and display name, and every line adds its ShipQty. For example, lines
                // shipping 40 and 25 of one order item give a ShipQty of 65.
                Guid gItemID = LANRERIAConvert.ToGuid(oDet.OrderItem);
                if (!dicOrdInfo.ContainsKey(gItemID))
                {
                    dicOrdInfo.Add(gItemID, new OrderInfo());

                    dicOrdInfo[gItemID].OrdQty = oDet.OrderQty;

                    OrderInfo ord = dicOrdInfo[gItemID];
                    ord.ItemName = LANRERIAConvert.ToString(oDet.Item.name) + " - " + LANRERIAConvert.ToString(oDet.ItemCode);
                    // Each new order item adds its quoted GUID and a comma to the list used in the
                    // SQL IN clause below.
                    strInSQL += "'" + gItemID + "',";
                }
                dicOrdInfo[gItemID].ShipQty += oDet.ShipQty;
            }

            // Drops the trailing comma, so 'a','b', becomes 'a','b'. An empty list becomes '' so
            // the IN clause stays valid and matches no rows.
            strInSQL = strInSQL.Length > 0 ? strInSQL.Remove(strInSQL.Length - 1) : "''";

            // For each order item the query reads its tolerance percentages and what other packing
            // lists already shipped, excluding this voucher's own rows. It also reads the signed
            // stock balance of the item and sub-item in finished-goods warehouses, where RITag 0
            // adds and any other tag subtracts. Its last column is the quantity already linked to
            // sales dispatches. Null sub-items on both sides compare equal as the empty GUID.
            DataSet dsOrderQty = FWDataFunctions.GetMiscData(@"Select ODet.ID, ODet.ExtraTolerencePer, MstItem.AdditionalPerAllowed, 
                                            (Select Sum(QtyPerBox) From EtShippingPackingDetail Where OrderItemID = ODet.ID And VID <> '" + LANRERIAConvert.ToGuid(info.CommonInfo.ID) + @"') as AlredyShipped, 
                                               (Select Sum(Case When RITag = 0 then StockQty Else -StockQty End) 
                                                From EtStockTransFile ST 
                                                LEFT OUTER JOIN MstBranchWarehouse MstGodown ON MstGodown.ID = ST.GodownID
                                                Where ItemID = ODet.ItemID And ISNULL(SubItemID, '" + Guid.Empty + @"') = ISNULL(ODet.SubItemID, '" + Guid.Empty + @"')
                                                And MstGodown.WarehouseType = " + LANRERIAWarehouseType.FinishedGoodsWarehouse.GetHashCode() + @") as Balance,
                                             (Select Sum(DocQty) From EtLinkage Where VType = " + LANRERIAMenuMaster.SalesDispatch_34003.GetHashCode() + @" And OrderItemID = ODet.ID) as AlredyDispatch 
                                             From EtOrderFileItems ODet
                                             LEFT OUTER JOIN MstItem ON MstItem.ID = ODet.ItemID
                                             Where ODet.ID in (" + strInSQL + @") ", apiData.db_name, out strErrorInfo, true);

            foreach (Guid gOrderItemID in dicOrdInfo.Keys)
            {
                DataRow[] dr = dsOrderQty.Tables[0].Select(@"ID = '" + gOrderItemID + @"'");
                // Worked example: order quantity 100, ExtraTolerencePer 5, AdditionalPerAllowed 2
                // and 30 already shipped give an allowed quantity of 100 + 5 + 2 - 30 = 77.
                // Shipping 80 then fails.
                double dAllowedOrdQty = dicOrdInfo[gOrderItemID].OrdQty;
                // When the order item is not returned, the allowed quantity is the bare order
                // quantity, with no tolerance and no deduction.
                if (dr != null && dr.Length > 0)
                {
                    dAllowedOrdQty += dicOrdInfo[gOrderItemID].OrdQty * (LANRERIAConvert.ToDouble(dr[0]["ExtraTolerencePer"]) / 100);
                    dAllowedOrdQty += dicOrdInfo[gOrderItemID].OrdQty * (LANRERIAConvert.ToDouble(dr[0]["AdditionalPerAllowed"]) / 100);
                    dAllowedOrdQty -= LANRERIAConvert.ToDouble(dr[0]["AlredyShipped"]);
                }

                if (dicOrdInfo[gOrderItemID].ShipQty > dAllowedOrdQty)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Total Ship Qty cannot be greater than order allowed qty " + dAllowedOrdQty + " for Item " + dicOrdInfo[gOrderItemID].ItemName);
                }

                // The stock check applies only to lists of type Without_Pre_Plan, and only when
                // the order item was found.
                if (info.Type == LANRERIAPrePlanType.Without_Pre_Plan && dr != null && dr.Length > 0)
                {
                    // Available stock is the balance minus what was already shipped plus what was
                    // already dispatched. For example, a balance of 200, 50 shipped and 20
                    // dispatched give 170.
                    double dStock = LANRERIAConvert.ToDouble(dr[0]["Balance"]) - LANRERIAConvert.ToDouble(dr[0]["AlredyShipped"]) + LANRERIAConvert.ToDouble(dr[0]["AlredyDispatch"]);
                    if (dicOrdInfo[gOrderItemID].ShipQty > dStock)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Total Ship Qty cannot be greater than Stock qty " + dStock + " for Item " + dicOrdInfo[gOrderItemID].ItemName);
                    }
                }
            }
            // Every order item passed the quantity checks, and the stock check where it applies.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }

        /// <summary>
        /// Validates an export BRC document with the shared preamble only. A failure to load either
        /// setup still rejects it, as does a failed common validation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateExportBRCInfo(APIExtendedData apiData, LANRERIAWebExportBRCInfo info)
        {
            string strErrorInfo = "";
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Conversion Setting
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData
                 , LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Common Validation
            LANRERIAServiceRetObject objCommonRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo
                , info.InputFor_VoucherAuthorizationInfo());

            if (objCommonRet.ReturnCode != LANRERIAServiceError.NoError)
            {
                return objCommonRet;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }

        /// <summary>
        /// Validates an export incentive document. Beyond the setup loads and conversion rate it
        /// relies entirely on DocumentCommonValidation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateExportIncentive(APIExtendedData apiData, LANRERIAWebExportIncentive info)
        {
            string strErrorInfo = "";
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Conversion Setting
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData
                 , LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Common Validation
            LANRERIAServiceRetObject objCommonRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo
                , info.InputFor_VoucherAuthorizationInfo());

            if (objCommonRet.ReturnCode != LANRERIAServiceError.NoError)
            {
                return objCommonRet;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }

        /// <summary>
        /// Validates an export logistic expense document with the shared preamble only. The input's
        /// conversion rate is set before the common validation, which decides the result.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateExportLogisticExpense(APIExtendedData apiData, LANRERIAWebExportLogisticExpense info)
        {
            string strErrorInfo = "";
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Conversion Setting
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData
                 , LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Common Validation
            LANRERIAServiceRetObject objCommonRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo
                , info.InputFor_VoucherAuthorizationInfo());

            if (objCommonRet.ReturnCode != LANRERIAServiceError.NoError)
            {
                return objCommonRet;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }

        /// <summary>
        /// Validates a pre-planned packing list through the shared preamble alone. Unlike the
        /// shipping packing list, it has no order, tolerance or stock quantity checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidatePrePlannedPackingList(APIExtendedData apiData, LANRERIAWebExportPrePlannedPackingList info)
        {
            string strErrorInfo = "";
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Conversion Setting
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData
                 , LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, strErrorInfo);
            }

            // Common Validation
            LANRERIAServiceRetObject objCommonRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo
                , info.InputFor_VoucherAuthorizationInfo());

            if (objCommonRet.ReturnCode != LANRERIAServiceError.NoError)
            {
                return objCommonRet;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
        }

        #endregion
    }
}
