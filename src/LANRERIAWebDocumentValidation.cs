/*
 * Validates web documents before they are saved. Each Validate method first fills defaults on its
 * info object, such as conversion rate, currency, reference number and date, and decides new
 * versus edit by looking up the document ID in the database. It then calls
 * DocumentCommonValidation, which checks voucher status, rejects read-only documents, and runs the
 * document's own IsValid and the configured UI control rules. The invoice and inter-branch flows
 * go on to party, credit-limit, setup and per-row item checks. Every check returns a
 * LANRERIAServiceRetObject, and the first one that is not Success is returned at once.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;

namespace SyreZa
{
    static partial class LANRERIAWebDocumentValidation
    {
        /// <summary>
        /// Runs the checks shared by every document type and returns the first failure, or Success
        /// with an empty message. Callers pass the typed info object as data. When data does not
        /// implement IFCAWebClass, only the voucher-status and read-only checks apply, and a
        /// document that passes them gets Success. Any exception thrown inside becomes
        /// InvalidResult carrying the exception message, so callers never see it thrown.
        /// </summary>
        internal static LANRERIAServiceRetObject DocumentCommonValidation(APIExtendedData apiData, LANRERIAMenuMaster VType, object data, LANRERIAWebTransactionCommonInfo CommonInfo, LANRERIAWebVoucherAuthorizationInfo VoucherAuthorizationInfo)
        {
            try
            {
                // Null input gives ErrorCasting rather than InvalidResult, so callers can tell
                // missing input apart from input that failed a rule.
                if (data == null)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrorCasting, "Invalid Input : Cannot cast in main class");
                }
                // This placeholder is always replaced by the IsValid result before it is read, so
                // the Error text is never returned.
                LANRERIAServiceRetObject retValues = new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, "Error");
                // only common validation
                string strErrorInfo = "";

                // DisplayVoucherCommon receives CommonInfo and the authorization info and reports
                // problems only through strErrorInfo. It must run before the read-only check
                // below, which reads CommonInfo.VoucherStatusInfo.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, VoucherAuthorizationInfo, CommonInfo, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, strErrorInfo);
                }
                // A read-only document stops here with its ReadOnlyReason as the message, before
                // any field-level rule is tried.
                if (CommonInfo.VoucherStatusInfo.isDocumentReadOnly)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, CommonInfo.VoucherStatusInfo.ReadOnlyReason);
                }
                IFCAWebClass document = data as IFCAWebClass;
                if (document != null)
                {
                    // Defaults and cleaning are applied before IsValid, so both the validity check
                    // and GetControlValues see the normalized data.
                    document.SetDefaultValuesAndCleanData();
                    retValues = document.IsValid(VType);
                    if (retValues.ReturnCode != LANRERIAServiceError.Success)
                    {
                        return retValues;
                    }
                    // Control rules run only after the document's own IsValid returns Success. The
                    // values arrive as a map from control name to string.
                    retValues = UIControlValidation(apiData, VType, document.GetControlValues());
                    if (retValues.ReturnCode != LANRERIAServiceError.Success)
                    {
                        return retValues;
                    }
                }
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
            }
            catch (Exception ex)
            {
                // Exceptions from any step above, including the callees, are reported as
                // InvalidResult with the exception text.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, ex.Message);
            }
        }
        /// <summary>
        /// Checks a map of control values against the rules configured for VType and stops at the
        /// first value that breaks a rule. It returns Success when there are no rules, when the map
        /// is null or empty, or when every checked value passes. Controls absent from the map are
        /// skipped, and so are rules whose action is None or Hide.
        /// </summary>
        internal static LANRERIAServiceRetObject UIControlValidation(APIExtendedData apiData, LANRERIAMenuMaster VType, Dictionary<LANRERIAControlNames,string> dicControlValues)
        {
            string strErrorInfo = "";
            // A failure to load the rules comes back through strErrorInfo and is reported as
            // InvalidResult before any value is examined.
            List<FCAUIControlValidationInfo> UIControlValidation = FWConfigurationFunction.Display_UIControlValidation(apiData, VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, strErrorInfo);
            }
            if (UIControlValidation == null || UIControlValidation.Count <= 0)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
            }
            if (dicControlValues == null || dicControlValues.Count <= 0)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
            }
            foreach (FCAUIControlValidationInfo item in UIControlValidation)
            {
                // Only rules with some action other than None or Hide are enforced.
                if (item.action == ControlAction.None || item.action == ControlAction.Hide)
                {
                    continue;
                }
                if (!dicControlValues.ContainsKey(item.ControlName))
                {
                    continue;
                }
                // Values stay strings. The numeric and date checks below convert them again each
                // time they are compared.
                string values = dicControlValues[item.ControlName];
                LANRERIAControlType controlType = LANRERIAConvert.GetControlType(item.ControlName);
                // Whitespace-only text counts as blank. For example, "  " in a control with
                // AllowBlank false gives "<ControlName> cannot be left blank".
                if (item.AllowBlank == false && string.IsNullOrWhiteSpace(values))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, item.ControlName.ToString() + " cannot be left blank");
                }
                // A MinValue or MaxValue of 0 means no limit, so a rule cannot demand a bound of
                // exactly zero. With MinValue 5 and value "3" the message is "<ControlName> cannot
                // be less than 5". Numeric bounds are tested for every control type, before the
                // date checks.
                if (item.MinValue != 0 && LANRERIAConvert.ToDouble(values) < item.MinValue)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, item.ControlName.ToString() + " cannot be less than " + item.MinValue);
                }
                if (item.MaxValue != 0 && LANRERIAConvert.ToDouble(values) > item.MaxValue)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, item.ControlName.ToString() + " cannot be greater than " + item.MaxValue);
                }
                // Date bounds apply only to DateTimePicker controls. A bound string that converts
                // to DBMinimumDate counts as unset. The comparison uses the converted dates, while
                // the message quotes the raw bound string.
                if (controlType == LANRERIAControlType.DateTimePicker)
                {
                    if (LANRERIAConvert.ToDateTimeFromString(item.MinDate) != LANRERIAConvert.DBMinimumDate && LANRERIAConvert.ToDateTimeFromString(values) < LANRERIAConvert.ToDateTimeFromString(item.MinDate))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, item.ControlName.ToString() + " cannot be less than " + item.MinDate);
                    }
                    if (LANRERIAConvert.ToDateTimeFromString(item.MaxDate) != LANRERIAConvert.DBMinimumDate && LANRERIAConvert.ToDateTimeFromString(values) > LANRERIAConvert.ToDateTimeFromString(item.MaxDate))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, item.ControlName.ToString() + " cannot be Greater than " + item.MaxDate);
                    }
                }
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }
        /// <summary>
        /// Decides whether a document is new by looking for its ID in the save table of VType. It
        /// returns true when no row is found, and false when a row exists or the query reports an
        /// error. The NewMode passed in is returned unchanged only when VType has no save table.
        /// Callers overwrite CommonInfo.NewMode with the result.
        /// </summary>
        private static bool SetNewMode(APIExtendedData apiData, LANRERIAMenuMaster VType, string ID, bool NewMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            string strTableName = LANRERIAQueryUtility.GetTableName(VType, LANRERIARetrievalInfoType.SaveDocument);
            if(string.IsNullOrWhiteSpace(strTableName))
            {
                return NewMode;
            }
            // The ID goes into the query text through EscapeSqlValue. An error from the query is
            // passed back through strErrorInfo.
            System.Data.DataSet ds = FWDataFunctions.GetMiscData("Select ID From " + strTableName + " Where ID = '" + EscapeSqlValue(ID) + "'", apiData.db_name,  out strErrorInfo, true);
            if(!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return false;
            }
            // IsNotValidDataSet being true means no row was found for this ID, so the document is
            // treated as new.
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Doubles backslashes first and then single quotes, so the quotes added in the second step
        /// are not touched by the first. A null value gives an empty string. Example: O'Neil
        /// becomes O''Neil, and a\b becomes a\\b.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
        /// <summary>
        /// Fills defaults on info and validates an inter-branch document. It changes info in place:
        /// ConvRate, Currency, NewMode, ReferenceNo, ReferenceDate, Narration and two
        /// VoucherProcessVariables fields. It returns the first failing result, or Success once
        /// every detail row passes.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateInterBranch(APIExtendedData apiData, LANRERIAWebInterBranchInfo info)
        {
            string strErrorInfo = "";
            // Company and document setup are loaded first, and a load error stops validation
            // before info is changed.
            FCANCompanyDivisionSetup objCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, strErrorInfo);
            }
            FCANDocumentSetupForUse objSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, strErrorInfo);
            }
            LANRERIADocumentProperty TypeProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            // A ConvRate of 0 counts as unset and becomes 1.
            if (info.ConvRate == 0)
            {
                info.ConvRate = 1;
            }
            // An invalid currency GUID, including an empty one, falls back to the base currency
            // from the company division setup.
            if (!LANRERIAValidateData.IsValidGUID(info.Currency.id))
            {
                info.Currency.id = objCompanyDivisionSetup.General.BaseCurrencyID;
            }
            // The consolidation rate is looked up for the voucher date, which is converted from
            // its string form.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out strErrorInfo);
            //******NewMode
            //Calculated on the basis of data found in DB. If data not found than entry treated as NEW else Edit
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strErrorInfo);

            // An empty reference number takes the combined voucher number, and a reference date
            // that converts to DBMinimumDate takes the voucher date. Both are filled before common
            // validation, so IsValid sees them.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo))
            {
                info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            }
            if (LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate)
            {
                info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;
            }
            // info is passed both as the object to validate and as the source of CommonInfo and
            // the authorization info.
            LANRERIAServiceRetObject retObj = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return retObj;
            }
            // A default narration is built only when none was given. The numbering setup is
            // fetched and then passed through the second GetDocumentNumberingSetup overload, and
            // the result goes to GetDefaultNarration together with the document setup's
            // DefaultNarration.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out strErrorInfo)), objSetup.DefaultNarration);
            }

            // Inter-branch documents need a valid party GUID. This check runs only after common
            // validation has passed.
            bool bPartyMapped = LANRERIAValidateData.IsValidGUID(info.Party.id);

            if (!bPartyMapped)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, "Party not mapped in Branch");
            }
            // The credit limit is checked against the bill amount for this party, sub-party and
            // brand on the voucher date. A result other than Success is returned as is.
            retObj = LANRERIAWebGenericUtility.IsPartyCreditLimitExceed(apiData, info.BillingInfo.BillAmount, info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit.GetHashCode(), info.CommonInfo.VType, info.CommonInfo.ID, info.Party.id, info.SubParty.id, info.Brand.id, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), "");
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return retObj;
            }
            // When the returned JSON converts to LANRERIAGetPartyCreditLimit, its exceed
            // percentage is stored on VoucherProcessVariables. Otherwise the field is left as it
            // was.
            LANRERIAGetPartyCreditLimit resultJcr = LANRERIAConvert.JsonToClass(typeof(LANRERIAGetPartyCreditLimit), retObj.JsonDataTable) as LANRERIAGetPartyCreditLimit;
            if (resultJcr != null)
            {
                info.CommonInfo.VoucherProcessVariables.CreditLimitExceedPercentage = resultJcr.creditLimitExceedPercentage;
            }

            // A failure to load the posting GL setup or the billing setup for this document type
            // stops validation with that error.
            LANRERIAPostingGLSetup objPostingSetupGLPayment = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, info.CommonInfo.VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, strErrorInfo);
            }
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> objSetupBillingTaxApplicableOn = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, LANRERIAConvert.GetBillingSetupDocumentType(info.CommonInfo.VType), out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, strErrorInfo);
            }
            // rSeq gives each row its 1-based position: the first row gets 1, the second 2. Each
            // row gets a fresh input built from CommonInfo, with header-level godown, brand,
            // currency, party and sub-party. The full detail list goes with it, and the first
            // failing row ends validation.
            int rSeq = 0;
            foreach (LANRERIAWebDocItemDetail detail in info.Detail)
            {
                rSeq++;
                LANRERIAValidateItemDetailInput dataFor_ValidateItemDetailInput = new LANRERIAValidateItemDetailInput(info.CommonInfo);
                dataFor_ValidateItemDetailInput.Detail = detail;
                dataFor_ValidateItemDetailInput.ListDetail = info.Detail;
                dataFor_ValidateItemDetailInput.IsGridEdit = false;
                dataFor_ValidateItemDetailInput.ClickedRowSequence = rSeq;
                dataFor_ValidateItemDetailInput.InvType = InvoiceType.Normal;
                dataFor_ValidateItemDetailInput.DynamicParentType = info.ParentDocumentOnUI;
                dataFor_ValidateItemDetailInput.MakeTo = LANRERIAMakeTo.None;
                dataFor_ValidateItemDetailInput.CounterProperty = null;
                dataFor_ValidateItemDetailInput.GodownID = info.Godown.id;
                dataFor_ValidateItemDetailInput.BrandID = info.Brand.id;
                dataFor_ValidateItemDetailInput.CurrencyID = info.Currency.id;
                dataFor_ValidateItemDetailInput.PartyID = info.Party.id;
                dataFor_ValidateItemDetailInput.SubPartyID = info.SubParty.id;
                retObj = FWDataFunctions.ValidateItemDetailInput(apiData, dataFor_ValidateItemDetailInput);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }
        /// <summary>
        /// Returns true when the reference number is blank, when the menu type has no save table,
        /// or when the duplicate query finds no row. It returns false only when a matching row is
        /// found. The parameter array is positional: table, reference number, party, sub-party,
        /// menu type as an integer, financial-year start and end, then voucher ID.
        /// </summary>
        internal static bool IsPartyDocNoUnique(APIExtendedData apiData, Guid voucherID, Guid PartyID, Guid SubPartyID, LANRERIAMenuMaster menuButtonType, string ReferenceNO, DateTime FinancialStartDate, DateTime FinancialEndDate)
        {
            if (string.IsNullOrWhiteSpace(ReferenceNO))
            {
                return true;
            }
            string strTableName = string.Empty;
            strTableName = LANRERIAQueryUtility.GetTableName(menuButtonType, LANRERIARetrievalInfoType.SaveDocument);
            if (string.IsNullOrWhiteSpace(strTableName))
            {
                return true;
            }
            string ErrorInfo = "";
            System.Data.DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectDuplicatePatryDocNo, apiData.db_name, new object[] { strTableName, ReferenceNO, PartyID, SubPartyID, menuButtonType.GetHashCode(), FinancialStartDate, FinancialEndDate, voucherID }, false, out ErrorInfo, true);
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills defaults on an invoice and validates it, much like ValidateInterBranch but without
        /// the party-mapped check. It adds a party reference-number uniqueness check for some types
        /// and a tender-total check for cash receipts. When VRPImportCase is true, the credit-limit
        /// check and all per-row item checks are skipped.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateInvoice(APIExtendedData apiData, LANRERIAWebInvoiceInfo info, bool VRPImportCase = false)
        {
            string strErrorInfo = "";
            FCANCompanyDivisionSetup objCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, strErrorInfo);
            }
            FCANDocumentSetupForUse objSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, strErrorInfo);
            }
            LANRERIADocumentProperty TypeProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            if (info.ConvRate == 0)
            {
                info.ConvRate = 1;
            }
            if (!LANRERIAValidateData.IsValidGUID(info.Currency.id))
            {
                info.Currency.id = objCompanyDivisionSetup.General.BaseCurrencyID;
            }
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out strErrorInfo);
            //******NewMode
            //Calculated on the basis of data found in DB. If data not found than entry treated as NEW else Edit
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strErrorInfo);

            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo))
            {
                info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            }
            if (LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate)
            {
                info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;
            }
            // These log calls record progress keyed by document ID under the AutoImportExcel
            // source.
            LANRERIAMessageLogger.LogMessage("AutoImportExcel", "ValidateInvoice Before DocumentCommonValidation 1 " + info.CommonInfo.ID, System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
            LANRERIAServiceRetObject retObj = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return retObj;
            }
            LANRERIAMessageLogger.LogMessage("AutoImportExcel", "ValidateInvoice After DocumentCommonValidation 2 " + info.CommonInfo.ID, System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");

            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out strErrorInfo)), objSetup.DefaultNarration);
            }
            // Reference-number uniqueness is enforced only for the listed VTypes, one of them
            // given by its numeric value 350. The search is limited to the financial year taken
            // from apiData. A duplicate returns the resource message with the DuplicateEntry
            // sub-code.
            if (info.CommonInfo.VType == LANRERIAMenuMaster.SalesVoucher || (int)info.CommonInfo.VType == 350 || info.CommonInfo.VType == LANRERIAMenuMaster.SalesOrder || info.CommonInfo.VType == LANRERIAMenuMaster.PurchaseOrder || info.CommonInfo.VType == LANRERIAMenuMaster.JobOrder)
            {
                if (!IsPartyDocNoUnique(apiData, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAConvert.ToGuid(info.Party.id), LANRERIAConvert.ToGuid(info.SubParty.id), info.CommonInfo.VType, info.CommonInfo.ReferenceNo, LANRERIAConvert.ToDateTimeFromString(apiData.fin_start_date), LANRERIAConvert.ToDateTimeFromString(apiData.fin_end_date)))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, LANRERIAResourceUtility.GetStringValue("", "MsgPartyDocNoNotUnique", StringType.Message.ToString()), LANRERIASubErrorCode.DuplicateEntry);
                }
            }

            LANRERIAMessageLogger.LogMessage("AutoImportExcel", "ValidateInvoice Before IsPartyCreditLimitExceed " + info.CommonInfo.ID, System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
            // Import runs skip the credit check, so CreditLimitExceedPercentage keeps whatever
            // value it already had.
            if (!VRPImportCase)
            {
                retObj = LANRERIAWebGenericUtility.IsPartyCreditLimitExceed(apiData, info.BillingInfo.BillAmount, info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit.GetHashCode(), info.CommonInfo.VType, info.CommonInfo.ID, info.Party.id, info.SubParty.id, info.Brand.id, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), "");
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }
                LANRERIAMessageLogger.LogMessage("AutoImportExcel", "ValidateInvoice After IsPartyCreditLimitExceed " + info.CommonInfo.ID, System.Diagnostics.EventLogEntryType.Information, true, "AutoImpExcel_");
                LANRERIAGetPartyCreditLimit resultJcr = LANRERIAConvert.JsonToClass(typeof(LANRERIAGetPartyCreditLimit), retObj.JsonDataTable) as LANRERIAGetPartyCreditLimit;
                if (resultJcr != null)
                {
                    info.CommonInfo.VoucherProcessVariables.CreditLimitExceedPercentage = resultJcr.creditLimitExceedPercentage;
                }
            }
            LANRERIAPostingGLSetup objPostingSetupGLPayment = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, info.CommonInfo.VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, strErrorInfo);
            }
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> objSetupBillingTaxApplicableOn = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, LANRERIAConvert.GetBillingSetupDocumentType(info.CommonInfo.VType), out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, strErrorInfo);
            }
            // A cash receipt paid in cash needs its tender NetAmounts to add up exactly to the
            // bill amount, compared as doubles. For a bill of 100, tenders of 60 and 40 pass,
            // while 60 and 39.99 return the mismatch message.
            if ((info.CommonInfo.VType == LANRERIAMenuMaster.CashReceipt) && info.CashCredit == LANRERIAPayType.Cash)
            {
                double TenderAmount = 0;
                foreach (LANRERIAWebTenderDetail detail in info.TenderDetail)
                {
                    TenderAmount += detail.NetAmount;
                }
                if (info.BillingInfo.BillAmount != TenderAmount)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, LANRERIAResourceUtility.GetStringValue("", "MsgTenderAmountMismatch", StringType.Message.ToString()));
                }
            }
            int rSeq = 0;
            foreach (LANRERIAWebDocItemDetail detail in info.Detail)
            {
                // In an import run every row is skipped, so rSeq stays 0 and
                // ValidateItemDetailInput is never called.
                if (VRPImportCase)
                    continue;

                rSeq++;
                LANRERIAValidateItemDetailInput dataFor_ValidateItemDetailInput = new LANRERIAValidateItemDetailInput(info.CommonInfo);
                dataFor_ValidateItemDetailInput.Detail = detail;
                dataFor_ValidateItemDetailInput.ListDetail = info.Detail;
                dataFor_ValidateItemDetailInput.IsGridEdit = false;
                dataFor_ValidateItemDetailInput.ClickedRowSequence = rSeq;
                dataFor_ValidateItemDetailInput.InvType = InvoiceType.Normal;
                dataFor_ValidateItemDetailInput.DynamicParentType = info.ParentDocumentOnUI;
                dataFor_ValidateItemDetailInput.MakeTo = LANRERIAMakeTo.None;
                dataFor_ValidateItemDetailInput.CounterProperty = null;
                dataFor_ValidateItemDetailInput.GodownID = info.Godown.id;
                dataFor_ValidateItemDetailInput.BrandID = info.Brand.id;
                dataFor_ValidateItemDetailInput.CurrencyID = info.Currency.id;
                dataFor_ValidateItemDetailInput.PartyID = info.Party.id;
                dataFor_ValidateItemDetailInput.SubPartyID = info.SubParty.id;
                retObj = FWDataFunctions.ValidateItemDetailInput(apiData, dataFor_ValidateItemDetailInput);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }
        /// <summary>
        /// Validates a transporter bill with the shared steps only. There is no conversion-rate or
        /// currency defaulting and no party, credit or row check. NewMode, the reference defaults
        /// and the narration are set on info in the same order as for invoices.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateTransporterBill(APIExtendedData apiData, LANRERIAWebTransporterBillInfo info)
        {
            string strErrorInfo = "";
            FCANCompanyDivisionSetup objCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, strErrorInfo);
            }
            FCANDocumentSetupForUse objSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, strErrorInfo);
            }
            LANRERIADocumentProperty TypeProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);

            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out strErrorInfo);
            //******NewMode
            //Calculated on the basis of data found in DB. If data not found than entry treated as NEW else Edit
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strErrorInfo);

            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo))
            {
                info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            }
            if (LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate)
            {
                info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;
            }
            LANRERIAServiceRetObject retObj = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return retObj;
            }
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out strErrorInfo)), objSetup.DefaultNarration);
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }

        /// <summary>
        /// Validates a vehicle document renewal against a new CommonInfo whose only set field is
        /// VType, so no NewMode lookup or reference defaulting happens. The authorization info is
        /// built from that same new object, and only the common checks run.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateVehicleDocumentRenewal(APIExtendedData apiData, LANRERIAWebVehicleDocumentRenewalInfo info)
        {
            string strErrorInfo = "";
            LANRERIAWebTransactionCommonInfo commonInfoData = new LANRERIAWebTransactionCommonInfo();
            commonInfoData.VType = LANRERIAMenuMaster.VehicleDocumentRenewal;
            LANRERIAServiceRetObject retObj = DocumentCommonValidation(apiData, commonInfoData.VType, info, commonInfoData, new LANRERIAWebVoucherAuthorizationInfo(commonInfoData));
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return retObj;
            }
            
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }
        /// <summary>
        /// Sets NewMode from the database lookup and then runs only the common checks. The lookup's
        /// error text is not examined here, so a failed lookup leaves NewMode false.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateLogisticRequest(APIExtendedData apiData, LANRERIAWebLogisticRequestInfo info)
        {
            string strErrorInfo = "";

            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strErrorInfo);

            LANRERIAServiceRetObject retObj = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return retObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }
        /// <summary>
        /// Same steps as ValidateLogisticRequest: NewMode from the ID lookup, then the common
        /// checks only.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateVehicleExpenseVoucher(APIExtendedData apiData, LANRERIAWebVehicleExpenseInfo info)
        {
            string strErrorInfo = "";
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strErrorInfo);

            LANRERIAServiceRetObject retObj = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return retObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }
        /// <summary>
        /// Same steps as ValidateLogisticRequest: NewMode from the ID lookup, then the common
        /// checks only.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateWeighmentGrossTare(APIExtendedData apiData, LANRERIAWebWeighmentGrossTareInfo info)
        {
            string strErrorInfo = "";
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strErrorInfo);

            LANRERIAServiceRetObject retObj = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return retObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }

        /// <summary>
        /// Runs the NewMode lookup and the common checks, then requires the policy number to be
        /// unique among insurance records.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMarineInsurance(APIExtendedData apiData, LANRERIAWebMarineInsuranceInfo info)
        {
            string strErrorInfo = "";
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strErrorInfo);

            LANRERIAServiceRetObject retObj = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return retObj;
            }

            // The query looks for any other record, with a different ID, that holds the same
            // policy number. Finding one row is enough to reject the document with "Policy No.
            // already exist".
            System.Data.DataSet chkDs = FWDataFunctions.GetMiscData("Select ID From EtMarineInsurance Where PolicyNo = '" + EscapeSqlValue(info.PolicyNo) + "' And ID <> '" + EscapeSqlValue(info.CommonInfo.ID) + "'",apiData.db_name, out strErrorInfo, true);
            if(!LANRERIAValidateData.IsNotValidDataSet(chkDs))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidResult, "Policy No. already exist");
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }
        /// <summary>
        /// Same steps as ValidateLogisticRequest: NewMode from the ID lookup, then the common
        /// checks, with no extra rule for custom seals.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateCustomSeal(APIExtendedData apiData, LANRERIAWebCustomSealInfo info)
        {
            string strErrorInfo = "";
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strErrorInfo);
            LANRERIAServiceRetObject retObj = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObj.ReturnCode != LANRERIAServiceError.Success)
            {
                return retObj;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }
    }
}
