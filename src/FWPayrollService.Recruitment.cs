/*
 * Exposes payroll and recruitment operations as service calls that each return a
 * LANRERIAServiceRetObject, carrying any payload as JSON in JsonDataTable. After any null-argument
 * check, each public method obtains the caller's APIExtendedData, whose db_name selects the
 * database and whose user_id drives the recruitment panel lookup; without that context the method
 * returns early with an error. Save and display methods for vacancies, applicants, actions and
 * evaluations hand their work to FWPayrollFunction. The pending-list and report methods build SQL
 * text here, pass embedded text values through EscapeSqlText, and run it through
 * FWDataFunctions.GetMiscData, or they run named queries through LANRERIAWebDataUtility.GetData.
 * The pending lists follow a candidate's progress: open vacancies with places left, then
 * candidates awaiting a given review level, then candidates with an evaluation Result of 1 who
 * have no other appointment.
 */
using System;
using System.Data;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Service Class to deal with all payroll related functionality
    /// </summary>
    public partial class FWPayrollService : IFWPayrollInterface
    {
        #region Generic
        /// <summary>
        /// To Get Perquisite Limit
        /// </summary>
        /// <param name="EmpID"></param>
        /// <param name="VDate"></param>
        /// <param name="Month"></param>
        /// <param name="Year"></param>
        /// <param name="VID"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject GetPerquisiteLimit(string EmpID, string VDate, int Month, int Year, string VID)
        {
            // A null EmpID is rejected before any context or database access. VDate and VID are
            // handed to the query exactly as given.
            if (EmpID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: EmpID"));

            string pMsg = string.Empty;
            // R starts as an ErrorFetch "Error" result, so returning it unchanged reports failure.
            // Only the ReturnOK call at the end turns it into a success.
            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");
            try
            {
                // GetExtendedData receives R and yields the caller's context. If it yields null,
                // the call ends and R itself is returned as the response.
                APIExtendedData pData = APIExtendedData.GetExtendedData(R);
                if (pData == null)
                    return FWUtilityFunction.ReturnWithQuery(R);

                // FromDate and ToDate span the whole requested month. For example, Month 2 in a
                // leap year gives day 1 through day 29, and Month 4 gives day 1 through day 30. An
                // out-of-range Month or Year throws here, and the catch turns that into
                // ErrorFetch.
                DateTime FromDate = new DateTime(Year, Month, 1);
                DateTime ToDate = new DateTime(Year, Month, DateTime.DaysInMonth(Year, Month));

                //Perquisite Type Check
                DataSet pResult = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetPerquisiteLimit,
                                                            pData.db_name, new object[] { EmpID, VDate, Month, Year, VID, FromDate, ToDate }, false, out pMsg);

                // A non-empty message from GetData is returned as the error text before the result
                // set is inspected.
                if (!string.IsNullOrWhiteSpace(pMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, pMsg));

                // A missing or empty result set is reported as NoRecordsReturned with an empty
                // message, not as an empty list.
                if (LANRERIAValidateData.IsNotValidDataSet(pResult))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoRecordsReturned, ""));

                List<LANRERIAWebPerquisiteClaimDetail> DataList = new List<LANRERIAWebPerquisiteClaimDetail>();

                // One detail entry is built per row of the first table, and any further tables in
                // the set are ignored.
                foreach (DataRow pDataRow in pResult.Tables[0].Rows)
                {
                    LANRERIAWebPerquisiteClaimDetail pDtlData = new LANRERIAWebPerquisiteClaimDetail();

                    pDtlData.PerqIndex = LANRERIAConvert.ToInt32(pDataRow["PerqIndex"]);

                    // A nonzero AvailableLimit takes priority over Limit. AvailableLimit 500 gives
                    // 500, while AvailableLimit 0 with Limit 1200 gives 1200.
                    pDtlData.Limit = (LANRERIAConvert.ToDouble(pDataRow["AvailableLimit"]) != 0) ? LANRERIAConvert.ToDouble(pDataRow["AvailableLimit"]) : LANRERIAConvert.ToDouble(pDataRow["Limit"]);
                    pDtlData.AlreadyConsumed = LANRERIAConvert.ToDouble(pDataRow["AlreadyConsumed"]);
                    // Amount is what remains of the chosen limit: Limit 1200 with AlreadyConsumed
                    // 300 gives 900. Nothing clamps it, so consumption above the limit yields a
                    // negative Amount.
                    pDtlData.Amount = pDtlData.Limit - pDtlData.AlreadyConsumed;

                    DataList.Add(pDtlData);
                }

                // The whole list goes back as one JSON array in JsonDataTable, with one element
                // per perquisite row.
                R.JsonDataTable = LANRERIAConvert.ClassToJson((object)DataList);

                return LANRERIAWebGenericFunction.ReturnOK(R);
            }
            catch (Exception e)
            {
                // Any exception in the steps above, including invalid date parts or failed
                // conversions, becomes an ErrorFetch whose message is the exception text.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, e.Message));
            }
        }
        /// <summary>
        /// To Save OR Edit Recruitment vacancy Document
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject SaveUpdate_PayRecruitmentVacancy(LANRERIAPayRecruitmentVacancyInfo info)
        {
            // Only a null info is rejected here; its fields are passed on as received.
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");

            // There is no try/catch in this method, unlike the display methods. An exception from
            // the context lookup or the save call therefore leaves this method instead of becoming
            // an ErrorFetch result.
            APIExtendedData pData = APIExtendedData.GetExtendedData(R);
            if (pData == null)
                return FWUtilityFunction.ReturnWithQuery(R);

            // The result object produced by FWPayrollFunction is returned as the response after
            // passing through ReturnWithQuery.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_PayRecruitmentVacancy(pData, info));
        }
        /// <summary>
        /// To Display Recruitment Vacancy
        /// </summary>
        /// <param name="Vtype"></param>
        /// <param name="ID"></param>
        /// <param name="CopyDocumentMode"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject Display_PayRecruitmentVacancy(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode)
        {
            // Only ID is checked for null. Vtype and CopyDocumentMode are forwarded unchanged to
            // FWPayrollFunction.
            if (ID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));

            string pMsg = string.Empty;
            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");
            try
            {
                APIExtendedData pData = APIExtendedData.GetExtendedData(R);
                if (pData == null)
                    return FWUtilityFunction.ReturnWithQuery(R);

                // The display call fills pMsg when it has something to report.
                LANRERIAPayRecruitmentVacancyInfo pDetails = FWPayrollFunction.Display_PayRecruitmentVacancy(pData, Vtype, ID, CopyDocumentMode, out pMsg);

                // A null document and a non-empty message both count as failure. When only the
                // document is null, the returned error message is the empty pMsg.
                if (pDetails == null || !string.IsNullOrWhiteSpace(pMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, pMsg));

                // On success, the document object itself is serialized to JSON rather than a data
                // table.
                R.JsonDataTable = LANRERIAConvert.ClassToJson((object)pDetails);

                return LANRERIAWebGenericFunction.ReturnOK(R);
            }
            catch (Exception e)
            {
                // Exceptions from the context lookup, the display call or serialization become
                // ErrorFetch with the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, e.Message));
            }
        }
        /// <summary>
        /// To Save OR Edit Recruitment applicant Document
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject SaveUpdate_PayRecruitmentApplicant(LANRERIAWebRecruitmentApplicantInfo info)
        {
            // A null applicant info is rejected before the context is fetched.
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");

            // This follows the same flow as the vacancy save: fetch the context, then delegate,
            // with no local exception handling.
            APIExtendedData pData = APIExtendedData.GetExtendedData(R);
            if (pData == null)
                return FWUtilityFunction.ReturnWithQuery(R);

            // The applicant save result from FWPayrollFunction is passed straight back through
            // ReturnWithQuery.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_PayRecruitmentApplicant(pData, info));
        }
        /// <summary>
        /// To Display Recruitment Applicant
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject Display_PayRecruitmentApplicant(string ID)
        {
            // Applicant display takes only ID; no Vtype or copy mode is passed on to
            // FWPayrollFunction.
            if (ID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));

            string pMsg = string.Empty;
            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");
            try
            {
                APIExtendedData pData = APIExtendedData.GetExtendedData(R);
                if (pData == null)
                    return FWUtilityFunction.ReturnWithQuery(R);

                // pMsg receives any message from the applicant lookup.
                LANRERIAWebRecruitmentApplicantInfo pDetails = FWPayrollFunction.Display_PayRecruitmentApplicant(pData, ID, out pMsg);

                // A null applicant or any message is reported as ErrorFetch carrying pMsg, which
                // may be empty.
                if (pDetails == null || !string.IsNullOrWhiteSpace(pMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, pMsg));

                R.JsonDataTable = LANRERIAConvert.ClassToJson((object)pDetails);

                return LANRERIAWebGenericFunction.ReturnOK(R);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, e.Message));
            }
        }
        /// <summary>
        /// To Save OR Edit Recruitment Action Document
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject SaveUpdate_PayRecruitmentAction(LANRERIAPayRecruitmentActionInfo info)
        {
            // A null action info is rejected before the context is fetched.
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");

            // There is no try/catch here, so exceptions from the lookup or the save leave this
            // method unconverted.
            APIExtendedData pData = APIExtendedData.GetExtendedData(R);
            if (pData == null)
                return FWUtilityFunction.ReturnWithQuery(R);

            // The action save result is returned as produced by FWPayrollFunction.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_PayRecruitmentAction(pData, info));
        }
        /// <summary>
        /// To Display Recruitment Action
        /// </summary>
        /// <param name="Vtype"></param>
        /// <param name="ID"></param>
        /// <param name="CopyDocumentMode"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject Display_PayRecruitmentAction(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode)
        {
            // A null ID is rejected. Vtype and CopyDocumentMode travel unchanged to the action
            // display call.
            if (ID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));

            string pMsg = string.Empty;
            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");
            try
            {
                APIExtendedData pData = APIExtendedData.GetExtendedData(R);
                if (pData == null)
                    return FWUtilityFunction.ReturnWithQuery(R);

                // pMsg receives any message from the action lookup.
                LANRERIAPayRecruitmentActionInfo pDetails = FWPayrollFunction.Display_PayRecruitmentAction(pData, Vtype, ID, CopyDocumentMode, out pMsg);

                // A null action document or a non-empty message ends the call with ErrorFetch.
                if (pDetails == null || !string.IsNullOrWhiteSpace(pMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, pMsg));

                R.JsonDataTable = LANRERIAConvert.ClassToJson((object)pDetails);

                return LANRERIAWebGenericFunction.ReturnOK(R);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, e.Message));
            }
        }
        #endregion Generic

        #region FetchData
        /// <summary>
        /// To Get Pay Common Master List
        /// </summary>
        /// <param name="MasterType"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject GetPayCommonMasterList(LANRERIAMenuMaster MasterType)
        {
            // There is no argument check; any MasterType value is sent to the named query.
            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");

            APIExtendedData pData = APIExtendedData.GetExtendedData(R);
            if (pData == null)
                return FWUtilityFunction.ReturnWithQuery(R);

            string pMsg = string.Empty;

            // The enum is passed as its integer value, which is the only parameter of
            // DisplayPayMstCommon.
            DataSet DsMst = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayPayMstCommon, pData.db_name, new object[] { (int)MasterType }, false, out pMsg);
            if (!string.IsNullOrWhiteSpace(pMsg))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, pMsg));

            // An empty result still returns OK, with JsonDataTable left unset rather than reported
            // as an error.
            if (!LANRERIAValidateData.IsNotValidDataSet(DsMst))
                R.JsonDataTable = LANRERIAConvert.DataTableToJSon(DsMst.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(R);
        }
        /// <summary>
        /// To get Pending Recruitment Vacancy
        /// </summary>
        /// <param name="VoucherID"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject GetPayPendingRecruitVacancy(string VoucherID)
        {
            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");

            APIExtendedData pData = APIExtendedData.GetExtendedData(R);
            if (pData == null)
                return FWUtilityFunction.ReturnWithQuery(R);

            string pMsg = string.Empty;
            // The caller's user_id is escaped once and then reused at all three places where it
            // appears in the panel query.
            string pUserID = EscapeSqlText(pData.user_id);

            // This reads the caller's recruitment panel row and left-joins the caller's most
            // recent posting, taken by EffectiveFrom descending, to obtain a DeptID. The user id
            // is also echoed back as EmployeeID so the filter below can read it from the same row.
            // If the caller has no posting, DeptID comes back null.
            string QRY = " Select ConRecruitmentPanel.ID, ConRecruitmentPanel.UserID, ConRecruitmentPanel.RecuritmentLevel, ConRecruitmentPanel.DataFilter, " +
                         " '" + pUserID + "' as EmployeeID, P.DeptID " +
                         " From ConRecruitmentPanel " +
                         " Left Outer Join PayMstEmployeePosting P ON P.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = '" + pUserID + "' Order By EffectiveFrom Desc Limit 1) " +
                         " Where ConRecruitmentPanel.UserID = '" + pUserID + "'";

            DataSet DsMst = FWDataFunctions.GetMiscData(QRY, pData.db_name, out pMsg);
            // A caller with no panel row gets NoRecordsReturned. pMsg is not examined at this
            // point, so a failed query that yields no data is reported the same way.
            if (LANRERIAValidateData.IsNotValidDataSet(DsMst))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoRecordsReturned, ""));

            // If the user has several panel rows, only the first one is used.
            DataRow pMstRow = DsMst.Tables[0].Rows[0];
            // DataFilter is stored as an integer and is cast to LANRERIARecruitmentFilter to pick
            // the restriction below.
            LANRERIARecruitmentFilter RFilter = (LANRERIARecruitmentFilter)LANRERIAConvert.ToInt32(pMstRow["DataFilter"]);
            string pFilterUserSQl = string.Empty;

            // ExcludeDeptWise keeps only vacancies whose DeptID equals the caller's posting
            // department. ExcludeEmployeeWise keeps only vacancies raised by the caller. Any other
            // filter value adds no restriction here.
            if (RFilter == LANRERIARecruitmentFilter.ExcludeDeptWise)
                pFilterUserSQl = " And PayEtRecruitVacancy.DeptID = '" + EscapeSqlText(Convert.ToString(pMstRow["DeptID"])) + "'";
            else if (RFilter == LANRERIARecruitmentFilter.ExcludeEmployeeWise)
                pFilterUserSQl = " And PayEtRecruitVacancy.RaisedBy = '" + EscapeSqlText(Convert.ToString(pMstRow["EmployeeID"])) + "'";

            // This condition is appended in every case: a vacancy stays while its Nos exceeds the
            // count of Selected evaluations against it. Evaluations whose ID equals VoucherID are
            // left out of the count, so the evaluation being edited does not use up a place. For
            // example, Nos 3 with 2 other Selected evaluations leaves 1 and the vacancy stays,
            // while 3 Selected leaves 0 and it drops out. GetHashCode writes the Selected status
            // into the SQL as a number.
            pFilterUserSQl +=   " And PayEtRecruitVacancy.Nos - ISNULL((Select Count(*) From PayEtRecruitEvaluation Where VacancyID = PayEtRecruitVacancy.ID " +
                                " And Result = " + RecruitResultStatus.Selected.GetHashCode() + " And ID <> '" + EscapeSqlText(VoucherID) + "'),0) > 0";

            // Only vacancies with Closed = 0 are listed, oldest VDate first. The panel's
            // RecuritmentLevel is repeated as a constant column on every row.
            QRY = " Select PayEtRecruitVacancy.ID, PayMstEmployee.Name AS EmpName, PayEtRecruitVacancy.CombinedVNo,PayEtRecruitVacancy.VDate, "
                    + LANRERIAConvert.ToInt32(pMstRow["RecuritmentLevel"]) + " as RecuritmentLevel "
                    + " FROM PayEtRecruitVacancy "
                    + " LEFT OUTER JOIN PayMstEmployee ON PayEtRecruitVacancy.RaisedBy = PayMstEmployee.ID "
                    + " where PayEtRecruitVacancy.Closed = 0 " + pFilterUserSQl
                    + " Order By VDate ";

            // The second query overwrites pMsg, so only this query's message is checked below.
            DsMst = FWDataFunctions.GetMiscData(QRY, pData.db_name, out pMsg);

            if (!string.IsNullOrWhiteSpace(pMsg))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, pMsg));

            // When no vacancies match, the method still returns OK with JsonDataTable unset.
            if (!LANRERIAValidateData.IsNotValidDataSet(DsMst))
                R.JsonDataTable = LANRERIAConvert.DataTableToJSon(DsMst.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(R);
        }
        /// <summary>
        /// To get Pending Recruitment Applicant
        /// </summary>
        /// <param name="ReviewLevel"></param>
        /// <param name="VacancyID"></param>
        /// <param name="VoucherID"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject GetPayPendingRecruitApplicant(int ReviewLevel, string VacancyID, string VoucherID)
        {
            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");

            APIExtendedData pData = APIExtendedData.GetExtendedData(R);
            if (pData == null)
                return FWUtilityFunction.ReturnWithQuery(R);

            string pMsg = string.Empty;
            // QRY first collects fragments that each begin with " And ", and at the end it is
            // wrapped in the full SELECT. The "Where 1=1" there lets every fragment start with
            // And.
            string QRY = string.Empty;

            // The vacancy restriction applies only when VacancyID is a valid GUID. Anything else,
            // including null, lists candidates across all vacancies.
            if (LANRERIAValidateData.IsValidGUID(VacancyID))
                QRY += " And PayEtRecruitCandidate.VacancyID = '" + EscapeSqlText(VacancyID) + "'";

            // A candidate qualifies if it has no evaluation at ReviewLevel or any higher level, or
            // if it is the candidate of evaluation VoucherID, so the evaluation being edited still
            // finds its own candidate. For ReviewLevel 2, a candidate already evaluated at level 2
            // or 3 is excluded unless it belongs to VoucherID.
            QRY += " And ((PayEtRecruitCandidate.ID Not in (SELECT Distinct PayEtRecruitEvaluation.CandidateID " +
                " FROM PayEtRecruitEvaluation " +
                " where PayEtRecruitEvaluation.ReviewLevel >= " + ReviewLevel + "))" +
                " OR (PayEtRecruitCandidate.ID =  (Select CandidateID From PayEtRecruitEvaluation Where ID = '" + EscapeSqlText(VoucherID) + "'))" +
                " ) ";

            // Above level 1, a candidate must also hold an evaluation at the previous level whose
            // Result equals PendingLevel1's numeric value; for example, ReviewLevel 3 requires
            // such a level 2 evaluation. This is joined with And to the condition above, so it
            // applies to the VoucherID candidate too.
            if (ReviewLevel != 1)
            {
                QRY += " And PayEtRecruitCandidate.ID in (SELECT Distinct PayEtRecruitEvaluation.CandidateID " +
                    " FROM PayEtRecruitEvaluation " +
                    " where PayEtRecruitEvaluation.ReviewLevel = " + (ReviewLevel - 1) + " And PayEtRecruitEvaluation.Result =" + RecruitResultStatus.PendingLevel1.GetHashCode() + " )";
            }

            // All candidate columns are returned, ordered by Name.
            QRY = " Select *  From PayEtRecruitCandidate  Where 1=1 " + QRY + " Order By Name ";

            DataSet DsMst = FWDataFunctions.GetMiscData(QRY, pData.db_name, out pMsg);
            // An empty result is answered with NoRecordsReturned before pMsg is looked at, so a
            // query error that yields no data reports no records rather than its message.
            if (LANRERIAValidateData.IsNotValidDataSet(DsMst))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoRecordsReturned, ""));

            if (!string.IsNullOrWhiteSpace(pMsg))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, pMsg));

            if (!LANRERIAValidateData.IsNotValidDataSet(DsMst))
                R.JsonDataTable = LANRERIAConvert.DataTableToJSon(DsMst.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(R);
        }
        /// <summary>
        /// To get Pending Recruitment Applicant At Appointment
        /// </summary>
        /// <param name="VoucherID"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject GetPayPendingRecruitApplicantAtAppointment(string VoucherID)
        {
            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");

            APIExtendedData pData = APIExtendedData.GetExtendedData(R);
            if (pData == null)
                return FWUtilityFunction.ReturnWithQuery(R);

            string pMsg = string.Empty;
            
            // This keeps candidates that have an evaluation with Result 1 and no appointment,
            // except appointment VoucherID, so the appointment being edited still lists its own
            // candidate.
            string QRY = " And C.ID IN (Select CandidateID From PayEtRecruitEvaluation Where Result = 1) " +
                " And C.ID Not IN (Select CandidateID From PayEtAppointment Where ID <> '" + EscapeSqlText(VoucherID) + "') ";

            // The joins add the vacancy's DeptID through LocationID columns and the evaluation's
            // OfferedSalary. A candidate with several Result 1 evaluations appears once per such
            // evaluation.
            QRY = " Select C.ID, C.Name, C.PhoneNo, C.EMailID, V.DeptID, V.DesigID, V.DivisionID, V.CategoryID, V.GradeID, V.CircleID, V.ZoneID, V.LocationID, E.OfferedSalary " +
                " From PayEtRecruitCandidate C " +
                " LEFT OUTER JOIN PayEtRecruitEvaluation E ON (E.CandidateID = C.ID And E.Result = 1) " +
                " LEFT OUTER JOIN PayEtRecruitVacancy V ON V.ID = E.VacancyID " +
                " Where 1=1 " + QRY + " Order By Name ";

            DataSet DsMst = FWDataFunctions.GetMiscData(QRY, pData.db_name, out pMsg);
            // As in the previous list, an empty result returns NoRecordsReturned before pMsg is
            // checked.
            if (LANRERIAValidateData.IsNotValidDataSet(DsMst))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoRecordsReturned, ""));

            if (!string.IsNullOrWhiteSpace(pMsg))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, pMsg));

            // A non-empty result is sent back as the first table converted to JSON.
            if (!LANRERIAValidateData.IsNotValidDataSet(DsMst))
                R.JsonDataTable = LANRERIAConvert.DataTableToJSon(DsMst.Tables[0]);

            return LANRERIAWebGenericFunction.ReturnOK(R);
        }
        /// <summary>
        /// To Save OR Edit Pay Recruit Evaluation Document
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject SaveUpdate_PayRecruitEvaluation(LANRERIAPayRecruitEvaluationInfo info)
        {
            // A null evaluation info is rejected before the context is fetched.
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");

            // There is no try/catch here, so exceptions from the lookup or the save are not
            // converted to ErrorFetch.
            APIExtendedData pData = APIExtendedData.GetExtendedData(R);
            if (pData == null)
                return FWUtilityFunction.ReturnWithQuery(R);

            // The evaluation save result from FWPayrollFunction is returned as produced.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_PayRecruitEvaluation(pData, info));
        }
        /// <summary>
        /// To Display Recruitment Evaluation
        /// </summary>
        /// <param name="Vtype"></param>
        /// <param name="ID"></param>
        /// <param name="CopyDocumentMode"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject Display_PayRecruitEvaluation(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode)
        {
            // A null ID is rejected. Vtype and CopyDocumentMode go unchanged to the evaluation
            // display call.
            if (ID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));

            string pMsg = string.Empty;
            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");
            try
            {
                APIExtendedData pData = APIExtendedData.GetExtendedData(R);
                if (pData == null)
                    return FWUtilityFunction.ReturnWithQuery(R);

                // pMsg receives any message from the evaluation lookup.
                LANRERIAPayRecruitEvaluationInfo pDetails = FWPayrollFunction.Display_PayRecruitEvaluation(pData, Vtype, ID, CopyDocumentMode, out pMsg);

                // A null evaluation or any message is reported as ErrorFetch carrying pMsg.
                if (pDetails == null || !string.IsNullOrWhiteSpace(pMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, pMsg));

                R.JsonDataTable = LANRERIAConvert.ClassToJson((object)pDetails);

                return LANRERIAWebGenericFunction.ReturnOK(R);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, e.Message));
            }
        }
        /// <summary>
        /// To Save OR Edit Pay Employee Evaluation Document
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject SaveUpdate_PayEmployeeEvaluation(LANRERIAPayEmployeeEvaluationInfo info)
        {
            // A null employee evaluation info is rejected before the context is fetched.
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");

            // This method has the same context-then-delegate flow, with no local exception
            // handling.
            APIExtendedData pData = APIExtendedData.GetExtendedData(R);
            if (pData == null)
                return FWUtilityFunction.ReturnWithQuery(R);

            // The employee evaluation save result is returned as produced by FWPayrollFunction.
            return FWUtilityFunction.ReturnWithQuery(FWPayrollFunction.SaveUpdate_PayEmployeeEvaluation(pData, info));
        }
        /// <summary>
        /// To Display Pay Employee Evaluation
        /// </summary>
        /// <param name="Vtype"></param>
        /// <param name="ID"></param>
        /// <param name="CopyDocumentMode"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject Display_PayEmployeeEvaluation(LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode)
        {
            // A null ID is rejected. Vtype and CopyDocumentMode go unchanged to the employee
            // evaluation display call.
            if (ID == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));

            string pMsg = string.Empty;
            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");
            try
            {
                APIExtendedData pData = APIExtendedData.GetExtendedData(R);
                if (pData == null)
                    return FWUtilityFunction.ReturnWithQuery(R);

                // pMsg receives any message from the employee evaluation lookup.
                LANRERIAPayEmployeeEvaluationInfo pDetails = FWPayrollFunction.Display_PayEmployeeEvaluation(
                   pData, Vtype, ID, CopyDocumentMode, out pMsg);

                // A null result or any message ends the call with ErrorFetch and pMsg.
                if (pDetails == null || !string.IsNullOrWhiteSpace(pMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, pMsg));

                R.JsonDataTable = LANRERIAConvert.ClassToJson((object)pDetails);

                return LANRERIAWebGenericFunction.ReturnOK(R);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, e.Message));
            }
        }
        #endregion FetchData

        #region Reports
        /// <summary>
        /// To Get LWF Employee and Employer Contribution for a Branch and Year
        /// </summary>
        /// <param name="BranchID"></param>
        /// <param name="Year"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject GetLWFDetail(string BranchID, int Year)
        {
            string pMsg = string.Empty;
            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");
            try
            {
                APIExtendedData pData = APIExtendedData.GetExtendedData(R);
                if (pData == null)
                    return FWUtilityFunction.ReturnWithQuery(R);

                // The query looks up the branch's StateID in MstState to get its ISID, and the
                // PayMstLWF row for that ISID and Year supplies both contribution amounts. Year is
                // inserted as a number and BranchID as escaped text.
                string QRY =    "Select Top 1 LWFEmployee, LWFEmployer " +
                                " From PayMstLWF " +
                                " Where Year = " + Year + " And StateISID = (Select MstState.ISID From MstBranchWarehouse MstBranch LEFT OUTER JOIN MstState ON MstState.ID = MstBranch.StateID Where MstBranch.ID = '" + EscapeSqlText(BranchID) + "') Limit 1";

                DataSet pData2 = FWDataFunctions.GetMiscData(QRY, pData.db_name, out pMsg);

                if (!string.IsNullOrWhiteSpace(pMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, pMsg));

                // A missing LWF row is reported as ErrorFetch with "Data Not Exist" rather than
                // NoRecordsReturned.
                if (LANRERIAValidateData.IsNotValidDataSet(pData2))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Data Not Exist"));

                // Only the first returned row is read.
                DataRow pRow = pData2.Tables[0].Rows[0];


                LANRERIAWebLWFSlabInfo DetailInfo = new LANRERIAWebLWFSlabInfo();

                DetailInfo.LWFEmployee = LANRERIAConvert.ToDouble(pRow["LWFEmployee"]);
                DetailInfo.LWFEmployer = LANRERIAConvert.ToDouble(pRow["LWFEmployer"]);

                // A single object is serialized, not a list.
                R.JsonDataTable = LANRERIAConvert.ClassToJson((object)DetailInfo);

                return LANRERIAWebGenericFunction.ReturnOK(R);
            }
            catch (Exception e)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, e.Message));
            }
        }
        /// <summary>
        /// To Get ESI Challan Value From PayChart
        /// </summary>
        /// <param name="Month"></param>
        /// <param name="Year"></param>
        /// <returns></returns>
        public LANRERIAServiceRetObject GetESIChallanValueFromPayChart(int Month, int Year)
        {
            string pMsg = string.Empty;
            LANRERIAServiceRetObject R = new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, "Error");
            try
            {
                APIExtendedData pData = APIExtendedData.GetExtendedData(R);
                if (pData == null)
                    return FWUtilityFunction.ReturnWithQuery(R);

                // The named chart query receives Month and Year as its only parameters.
                DataSet pData2 = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectESIChallanValueFromPayChart, pData.db_name, new object[] { Month, Year }, false, out pMsg);

                if (!string.IsNullOrWhiteSpace(pMsg))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, pMsg));

                // If there is no chart data for the month, the method returns NoRecordsReturned.
                if (LANRERIAValidateData.IsNotValidDataSet(pData2))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoRecordsReturned, ""));

                // The two percentages come from the company payroll setup, while the counts and
                // amounts come from the chart row.
                FCANCompanyPayrollSetup pCompanyPayroll = LANRERIAWebServiceStaticData.GetCompanyPayrollSetup(pData, out pMsg); 

                DataRow pRow = pData2.Tables[0].Rows[0];

                LANRERIAESIChallanValueFromPayChartInfo DetailInfo = new LANRERIAESIChallanValueFromPayChartInfo();

                // The Employees column gives NoOfEmployee and the ESIOn column gives TotalWages.
                DetailInfo.NoOfEmployee = LANRERIAConvert.ToInt32(pRow["Employees"]);
                DetailInfo.TotalWages = LANRERIAConvert.ToDouble(pRow["ESIOn"]);
                DetailInfo.EmployeePer = pCompanyPayroll.Statutory.ESI.EmployeeRate;
                DetailInfo.EmployeeAmount = LANRERIAConvert.ToDouble(pRow["ESIDeduction"]);
                DetailInfo.EmployerPer = pCompanyPayroll.Statutory.ESI.EmployerRate;
                DetailInfo.EmployerAmount = LANRERIAConvert.ToDouble(pRow["EmployerESI"]);
                // Total is the employee amount plus the employer amount, reread from the row:
                // ESIDeduction 750 plus EmployerESI 3250 gives 4000.
                DetailInfo.Total = LANRERIAConvert.ToDouble(pRow["ESIDeduction"]) + LANRERIAConvert.ToDouble(pRow["EmployerESI"]);

                R.JsonDataTable = LANRERIAConvert.ClassToJson((object)DetailInfo);

                return LANRERIAWebGenericFunction.ReturnOK(R);
            }
            catch (Exception e)
            {
                // Exceptions, including any from reading the payroll setup, become ErrorFetch with
                // the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorFetch, e.Message));
            }
        }
        #endregion

        /// <summary>
        /// Escapes a text value for use inside a quoted SQL literal
        /// </summary>
        /// <param name="pValue"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string pValue)
        {
            // Backslashes are doubled first and single quotes are doubled next, so the value can
            // sit inside a '...' literal: it's becomes it''s and a\b becomes a\\b. A null input
            // stays null, and string concatenation in the callers renders that as empty text.
            return pValue == null ? null : pValue.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
