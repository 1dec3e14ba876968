/*
 * Validates several kinds of documents before they are processed further. Each method takes the
 * request context and a document object, changes that document in place (its mode, and blank
 * reference number, reference date, narration or currency), and returns a
 * LANRERIAServiceRetObject. The usual sequence is: load the setups, where a non-blank message
 * stops validation with Error_In_Process; recompute NewMode; run DocumentCommonValidation; then
 * run the checks for that document kind, such as a party credit-limit test and a check on each
 * item row. The first result whose code is not 8000 is returned unchanged, and any later steps are
 * skipped. A method that reaches its end returns a new All_Validation_Passed object with an empty
 * message.
 */
namespace SyreZa
{
    using System.Collections.Generic;
    using LANRERIAIntUtility;

    /// <summary>Provides the LANRERIA web document validation</summary>	
    internal static partial class LANRERIAWebDocumentValidation
    {
        /// <summary>Validates the POS counter start end</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidatePOSCounterStartEnd(APIExtendedData apiData, LANRERIAWebPOSDayStartCloseInfo info)
        {
            // msg receives the error text from each lookup. A blank or whitespace-only value means
            // the lookup succeeded.
            string msg = "";
            // The company/division setup must load without a message. Otherwise validation stops
            // here with Error_In_Process, before info is changed.
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out msg);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_In_Process, msg);
            }
            // NewMode is recalculated from the document type, the document ID and the mode the
            // caller sent. It is stored back on info, so DocumentCommonValidation and the caller
            // both see the adjusted mode.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            // Runs the shared document checks on the full info, its CommonInfo and the
            // authorization input that info builds for itself.
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            // A code other than 8000 is passed back as it is, so the caller gets the shared
            // check's own error and message.
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            // The shared result is replaced by a new passed object with an empty message.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the pay recruitment vacancy</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidatePayRecruitmentVacancy(APIExtendedData apiData, LANRERIAPayRecruitmentVacancyInfo info)
        {
            string msg = "";
            // This document kind has no setup lookup. Its validation is only the mode update
            // followed by the shared checks, and several of the methods below follow the same two
            // steps.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            // The result of DocumentCommonValidation is returned only when its code is not 8000.
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the pay recruit evaluation</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidatePayRecruitEvaluation(APIExtendedData apiData, LANRERIAPayRecruitEvaluationInfo info)
        {
            string msg = "";
            // NewMode must be set before DocumentCommonValidation, because the shared checks read
            // info.CommonInfo after this assignment.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            // This method makes no checks of its own beyond the shared ones, so the result here
            // decides the whole validation.
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the pay employee evaluation</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidatePayEmployeeEvaluation(APIExtendedData apiData, LANRERIAPayEmployeeEvaluationInfo info)
        {
            string msg = "";
            // Recomputes and stores the document mode from VType, ID and the mode the caller
            // supplied.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            // Stops at the first failure of the shared checks and hands that object back
            // unchanged.
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the pay employee status</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidatePayEmployeeStatus(APIExtendedData apiData, LANRERIAWebUpdateEmployeeStatusInfo info)
        {
            string msg = "";
            // The status update document is validated only through the recomputed mode and
            // DocumentCommonValidation.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the pay appointment</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidatePayAppointment(APIExtendedData apiData, LANRERIAPayAppointmentInfo info)
        {
            string msg = "";
            // The appointment document changes NewMode in place, even when the shared validation
            // that follows fails.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the emp gate pass trouble ticket</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidateEmpGatePassTroubleTicket(APIExtendedData apiData, LANRERIAPayEmpGatePassTroubleTicketInfo info)
        {
            string msg = "";
            // Gate pass trouble tickets take the same path: mode recalculation, then the shared
            // checks.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the pay leave adjustment</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidatePayLeaveAdjustment(APIExtendedData apiData, LANRERIAPayLeaveAdjustmentInfo info)
        {
            string msg = "";
            // Leave adjustments are checked only through SetNewMode and DocumentCommonValidation.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the pay recruitment action</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidatePayRecruitmentAction(APIExtendedData apiData, LANRERIAPayRecruitmentActionInfo info)
        {
            string msg = "";
            // Recruitment actions recompute NewMode before the shared checks read CommonInfo.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            // If the code is not 8000, the shared result is returned. Otherwise a fresh passed
            // object follows.
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the pay recruitment applicant</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidatePayRecruitmentApplicant(APIExtendedData apiData, LANRERIAWebRecruitmentApplicantInfo info)
        {
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the challan</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidateChallan(APIExtendedData apiData, LANRERIAWebChallanInfo info)
        {
            // msg is reused by every lookup below. Each assignment overwrites the previous text.
            string msg = "";
            // A conversion rate of 0 is replaced by 1. Any other value, for example 82.5 or a
            // negative number, is kept as given.
            if (info.ConvRate == 0)
            {
                info.ConvRate = 1;
            }
            // The company/division setup must be loaded before the currency fallback below,
            // because that fallback reads its base currency.
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out msg);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_In_Process, msg);
            }
            // The document setup for this VType is needed later for its DefaultNarration. A
            // non-blank message ends validation here.
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out msg);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_In_Process, msg);
            }
            // If the currency id is not a valid GUID, the base currency from the company setup is
            // used instead.
            if (!info.Currency.id.IsValidGUID())
            {
                info.Currency.id = setup.General.BaseCurrencyID;
            }
            // The conversion rate for the voucher date is written onto VoucherProcessVariables.
            // VDate is parsed from its string form first.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(
                apiData, info.CommonInfo.VDate.ToDateTimeFromString(), out msg);

            // Runs after the currency and rate defaults and before the shared checks, so those
            // checks see the recomputed mode.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            // A blank reference number is filled with the combined voucher number, so the shared
            // checks receive a non-blank value.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo))
            {
                info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            }
            // A reference date that parses to the database minimum date is replaced by the voucher
            // date. Any other date is kept.
            if (info.CommonInfo.ReferenceDate.ToDateTimeFromString() == LANRERIAConvert.DBMinimumDate)
            {
                info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;
            }
            // The shared checks run only after all defaults above have been written into info.
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            // On a code other than 8000, the narration, credit limit and item rows are not
            // examined.
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            // A narration is generated only when the caller left it blank, from the numbering
            // setup for VType and the document setup's DefaultNarration. A supplied narration is
            // kept.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(
                    LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out msg)), docSetup.DefaultNarration);
            }
            // The credit-limit test uses the bill amount from BillingInfo, the debit/credit
            // direction cast to int, the document identity, the party, sub-party and brand ids,
            // and the voucher date. return0 is reused, so its earlier shared-check result is
            // replaced here.
            return0 = LANRERIAWebGenericUtility.IsPartyCreditLimitExceed(apiData, info.BillingInfo.BillAmount, (int)info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit, info.CommonInfo.VType, info.CommonInfo.ID, info.Party.id, info.SubParty.id, info.Brand.id, info.CommonInfo.VDate.ToDateTimeFromString(), "");
            // A code other than 8000 from the credit-limit test is returned as the validation
            // result.
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            // The credit-limit result carries its data as JSON in JsonDataTable, which is read
            // into LANRERIAGetPartyCreditLimit.
            LANRERIAGetPartyCreditLimit dr = LANRERIAConvert.JsonToClass(typeof(LANRERIAGetPartyCreditLimit), return0.JsonDataTable) as LANRERIAGetPartyCreditLimit;
            // If the conversion gives null, CreditLimitExceedPercentage keeps its previous value.
            if (dr != null)
            {
                info.CommonInfo.VoucherProcessVariables.CreditLimitExceedPercentage = dr.creditLimitExceedPercentage;
            }
            LANRERIADocumentProperty mainProp = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            // The posting GL setup for VType must load without a message. Otherwise validation
            // stops with Error_In_Process.
            LANRERIAPostingGLSetup glSetup = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, info.CommonInfo.VType, out msg);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_In_Process, msg);
            }
            // The billing setup is looked up under the billing document type derived from VType,
            // and the same message rule applies.
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> billSetup = LANRERIAWebServiceStaticData.GetBillingSetup(
                apiData, info.CommonInfo.VType.GetBillingSetupDocumentType(), out msg);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_In_Process, msg);
            }
            // sequence is the 1-based position of the current row. It goes up before each row is
            // checked, so the first row is 1.
            int sequence = 0;
            // Detail must not be null, because foreach over null throws. An empty list skips the
            // loop and the document passes.
            foreach (LANRERIAWebDocItemDetail detail in info.Detail)
            {
                sequence++;
                // Each row gets a new input object built from CommonInfo, so settings from one row
                // never carry over to the next.
                LANRERIAValidateItemDetailInput valueInput = new LANRERIAValidateItemDetailInput(info.CommonInfo);
                valueInput.Detail = detail;
                // The whole list is passed as well, so the row check can compare the current row
                // with the others.
                valueInput.ListDetail = info.Detail;
                valueInput.IsGridEdit = false;
                // ClickedRowSequence tells the row check which row this is. For the third row it
                // is 3.
                valueInput.ClickedRowSequence = sequence;
                valueInput.InvType = InvoiceType.AddNew;
                // Challan rows also carry the parent document type from the UI, which the LCO
                // material rows do not.
                valueInput.DynamicParentType = info.ParentDocumentOnUI;
                valueInput.MakeTo = LANRERIAMakeTo.Nothing;
                valueInput.CounterProperty = null;
                // Godown, brand, currency, party and sub-party ids are copied from the header. The
                // currency id may be the base-currency fallback set above.
                valueInput.GodownID = info.Godown.id;
                valueInput.BrandID = info.Brand.id;
                valueInput.CurrencyID = info.Currency.id;
                valueInput.PartyID = info.Party.id;
                valueInput.SubPartyID = info.SubParty.id;
                // Each row is validated as a new, non-grid entry with no make-to target.
                return0 = FWDataFunctions.ValidateItemDetailInput(apiData, valueInput);
                // The first failing row ends the loop, and the rows after it are not checked.
                if ((int)return0.ReturnCode != 8000)
                {
                    return return0;
                }
            }
            // Reached only when the credit limit and every row passed.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the LCO material</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidateLCOMaterial(APIExtendedData apiData, LANRERIAWebLCOMaterialInfo info)
        {
            // msg carries each lookup's error text. A non-blank value means failure.
            string msg = "";
            // The company/division setup must load without a message before any field of info is
            // defaulted.
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out msg);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_In_Process, msg);
            }
            // The document setup is kept for its DefaultNarration, which is used after the shared
            // checks pass.
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out msg);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_In_Process, msg);
            }
            // Unlike the challan path, there is no currency fallback or conversion-rate default
            // here. Only the voucher-date rate is stored.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(
                apiData, info.CommonInfo.VDate.ToDateTimeFromString(), out msg);
            // NewMode is updated before the reference defaults and the shared checks.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            // An empty or whitespace reference number becomes the combined voucher number.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo))
            {
                info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            }
            // A reference date equal to the database minimum after parsing takes the voucher date.
            if (info.CommonInfo.ReferenceDate.ToDateTimeFromString() == LANRERIAConvert.DBMinimumDate)
            {
                info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;
            }
            // Shared checks run on the defaulted CommonInfo. A code other than 8000 is returned
            // before any row is checked.
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            // The generated narration replaces only a blank one, and it is written after the
            // shared checks succeed.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(
                    LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out msg)), docSetup.DefaultNarration);
            }
            LANRERIADocumentProperty mainProp = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            // Rows are numbered from 1. An empty Detail list passes without any row check.
            int sequence = 0;
            foreach (LANRERIAWebDocItemDetail detail in info.Detail)
            {
                sequence++;
                // Each row gets its own input from CommonInfo, the row and the full list.
                LANRERIAValidateItemDetailInput valueInput = new LANRERIAValidateItemDetailInput(info.CommonInfo);
                valueInput.Detail = detail;
                valueInput.ListDetail = info.Detail;
                valueInput.IsGridEdit = false;
                valueInput.ClickedRowSequence = sequence;
                valueInput.InvType = InvoiceType.AddNew;
                valueInput.MakeTo = LANRERIAMakeTo.Nothing;
                valueInput.CounterProperty = null;
                // LCO material rows pass godown, party and sub-party ids only. Brand, currency and
                // parent type stay as the input object sets them.
                valueInput.GodownID = info.Godown.id;
                valueInput.PartyID = info.Party.id;
                valueInput.SubPartyID = info.SubParty.id;
                // Validates each row as a new, non-grid entry. The first result whose code is not
                // 8000 ends the method.
                return0 = FWDataFunctions.ValidateItemDetailInput(apiData, valueInput);
                if ((int)return0.ReturnCode != 8000)
                {
                    return return0;
                }
            }
            // No credit-limit test is made for this document kind.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the gate entry</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidateGateEntry(APIExtendedData apiData, LANRERIAWebGateEntryInfo info)
        {
            // msg collects lookup errors. Any non-blank text stops validation.
            string msg = "";
            // The company/division setup must load without a message, or the method returns
            // Error_In_Process before any defaults are written.
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out msg);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_In_Process, msg);
            }
            // The document setup for VType supplies DefaultNarration for the narration step.
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out msg);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_In_Process, msg);
            }
            // Gate entries have no conversion-rate step. NewMode is recalculated directly after
            // the setup lookups.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            // Blank reference numbers and minimum reference dates are defaulted from the voucher
            // number and date before the shared checks.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo))
            {
                info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            }
            if (info.CommonInfo.ReferenceDate.ToDateTimeFromString() == LANRERIAConvert.DBMinimumDate)
            {
                info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;
            }
            // The shared checks see the recomputed mode and the defaulted reference fields.
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            // The default narration is built only when none was supplied and the shared checks
            // returned 8000.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(
                    LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out msg)), docSetup.DefaultNarration);
            }
            LANRERIADocumentProperty mainProp = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            // Each row is numbered from 1. Rows after the first failure are never validated.
            int sequence = 0;
            foreach (LANRERIAWebDocItemDetail detail in info.Detail)
            {
                sequence++;
                LANRERIAValidateItemDetailInput valueInput = new LANRERIAValidateItemDetailInput(info.CommonInfo);
                valueInput.Detail = detail;
                valueInput.ListDetail = info.Detail;
                valueInput.IsGridEdit = false;
                valueInput.ClickedRowSequence = sequence;
                valueInput.InvType = InvoiceType.AddNew;
                // Gate entry rows carry the UI parent document type, brand, party and sub-party,
                // but no godown or currency.
                valueInput.DynamicParentType = info.ParentDocumentOnUI;
                valueInput.MakeTo = LANRERIAMakeTo.Nothing;
                valueInput.CounterProperty = null;
                valueInput.BrandID = info.Brand.id;
                valueInput.PartyID = info.Party.id;
                valueInput.SubPartyID = info.SubParty.id;
                // The row result is returned as soon as its code is not 8000.
                return0 = FWDataFunctions.ValidateItemDetailInput(apiData, valueInput);
                if ((int)return0.ReturnCode != 8000)
                {
                    return return0;
                }
            }
            // All rows passed. There is no credit-limit test for gate entries.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the asset warranty renewal</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidateAssetWarrantyRenewal(APIExtendedData apiData, LANRERIAWebAssetWarrantyRenewalInfo info)
        {
            string msg = "";
            // In the asset methods NewMode is recalculated before the document setup is loaded,
            // and this sets msg first.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            // The lookup overwrites msg, and only its own message decides whether validation stops
            // with Error_In_Process.
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out msg);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_In_Process, msg);
            }
            // The shared checks run with the updated mode. Asset documents have no row loop.
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            // A blank narration is filled from the numbering setup for VType and the document
            // setup's DefaultNarration.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(
                    LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out msg)), docSetup.DefaultNarration);
            }
            // Passing requires the document setup lookup and the shared checks to succeed.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the asset opening asset</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidateAssetOpeningAsset(APIExtendedData apiData, LANRERIAWebOpeningAssetInfo info)
        {
            string msg = "";
            // Opening-asset documents follow the same order: mode first, then the document setup,
            // then the shared checks.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out msg);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_In_Process, msg);
            }
            // A result whose code is not 8000 is returned before the narration is defaulted.
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            // A narration the caller supplied is left untouched.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(
                    LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out msg)), docSetup.DefaultNarration);
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the asset hand transfer</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidateAssetHandTransfer(APIExtendedData apiData, LANRERIAWebAssetIssueInfo info)
        {
            string msg = "";
            // Asset transfers update NewMode before the document setup is loaded.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out msg);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_In_Process, msg);
            }
            // The shared checks decide the outcome. A code other than 8000 returns at once.
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            // The default narration is written only when the narration is blank after the checks
            // pass.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(
                    LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out msg)), docSetup.DefaultNarration);
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }

        /// <summary>Validates the sp journal</summary>
        /// <param name="apiData">The API data.</param>
        /// <param name="info">The information.</param>
        /// <returns>Returns the LANRERIA service ret object</returns>
        internal static LANRERIAServiceRetObject ValidateSPJournal(APIExtendedData apiData, LANRERIAWebSPJournalVoucherInfo info)
        {
            string msg = "";
            // As in the challan path, a rate of 0 becomes 1 and any other value is kept.
            if (info.ConvRate == 0)
            {
                info.ConvRate = 1;
            }
            // The company setup is needed below for the base-currency fallback.
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out msg);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_In_Process, msg);
            }
            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out msg);
            if (!string.IsNullOrWhiteSpace(msg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_In_Process, msg);
            }
            // An invalid currency GUID is replaced with the base currency from the company setup.
            if (!info.Currency.id.IsValidGUID())
            {
                info.Currency.id = setup.General.BaseCurrencyID;
            }
            // The voucher-date conversion rate is stored for later processing on
            // VoucherProcessVariables.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(
                apiData, info.CommonInfo.VDate.ToDateTimeFromString(), out msg);

            // The mode and reference defaults are applied before DocumentCommonValidation, as in
            // the challan method.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out msg);
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo))
            {
                info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            }
            if (info.CommonInfo.ReferenceDate.ToDateTimeFromString() == LANRERIAConvert.DBMinimumDate)
            {
                info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;
            }
            // The shared checks receive the journal's defaulted CommonInfo.
            LANRERIAServiceRetObject return0 = DocumentCommonValidation(apiData,
                info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            // The narration default follows the shared checks and comes before the credit-limit
            // test.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(
                    LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out msg)), docSetup.DefaultNarration);
            }
            // The journal's credit-limit test uses the bill amount from info itself and passes an
            // empty string where the challan passes a brand id.
            return0 = LANRERIAWebGenericUtility.IsPartyCreditLimitExceed(apiData, info.BillAmount, (int)info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit, info.CommonInfo.VType, info.CommonInfo.ID, info.Party.id, info.SubParty.id, "", info.CommonInfo.VDate.ToDateTimeFromString(), "");
            // A code other than 8000 from the credit-limit test is returned. There are no item
            // rows to check after this.
            if ((int)return0.ReturnCode != 8000)
            {
                return return0;
            }
            // Reads the JSON payload of the credit-limit result, and copies the exceed percentage
            // only when the conversion gives an object.
            LANRERIAGetPartyCreditLimit dr = LANRERIAConvert.JsonToClass(typeof(LANRERIAGetPartyCreditLimit), return0.JsonDataTable) as LANRERIAGetPartyCreditLimit;
            if (dr != null)
            {
                info.CommonInfo.VoucherProcessVariables.CreditLimitExceedPercentage = dr.creditLimitExceedPercentage;
            }
            // Returned only after the shared checks and the credit-limit test have both passed.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.All_Validation_Passed, "");
        }
    }
}
