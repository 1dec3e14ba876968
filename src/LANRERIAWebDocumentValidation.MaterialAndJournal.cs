/*
 * Validates and fills defaults on incoming web documents before they are saved. Each method takes
 * the request context and one document's info object, writes defaults into that object in place,
 * and runs the shared DocumentCommonValidation. It then runs checks that depend on the document
 * type: party credit limit, amount already adjusted, per-row item or ledger validation, or leave
 * continuity. Setup lookups report failure through an out string, and a non-blank message ends the
 * method with an Error result. Otherwise the first non-OK result from any check is passed back
 * unchanged, and success is an OK object with an empty message.
 */
using LANRERIAIntUtility;
using System.Collections.Generic;
using System.Security.Policy;
using System.Windows.Forms;
using static LANRERIAIntUtility.LANRERIAModuleImplementation;

namespace SyreZa
{
    internal static partial class LANRERIAWebDocumentValidation
    {

        /// <summary>
        /// Validates a branch issue request. Steps run in order: fill header defaults, run common
        /// validation, fill the narration, check the party credit limit, load setups, then validate
        /// every item row. The first failure is returned as soon as it occurs.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateBranchIssueRequest(APIExtendedData apiData, LANRERIAWebBranchIssueRequestInfo info)
        {
            // One message variable is shared as the out parameter of every lookup below. Each call
            // overwrites it, so it is tested straight after the call whose failure it reports.
            string errMsg = "";
            // A zero conversion rate is replaced by 1, so later amount handling never works with a
            // zero rate.
            if (info.ConvRate is 0)
            {
                info.ConvRate = 1;
            }
            // Company setup is loaded before the currency check because the fallback currency
            // comes from its General section.
            FCANCompanyDivisionSetup lCompSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }

            FCANDocumentSetupForUse lDocLock = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }

            if (!LANRERIAValidateData.IsValidGUID(info.Currency.id)) //case other does not set curr. and popupmenu property of control getting error, said ok
            {
                // The company's base currency replaces any currency id that is not a valid GUID,
                // so the item rows below always receive a GUID currency.
                info.Currency.id = lCompSetup.General.BaseCurrencyID;
            }

            // The consolidation rate is looked up for the voucher date, which is parsed from its
            // string form and stored on the shared process variables.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }
            // NewMode is recomputed from the voucher type, ID and incoming mode before common
            // validation reads CommonInfo.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out errMsg);

            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo))
            {
                // A blank reference number takes the combined voucher number.
                info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            }
            // A reference date that parses to the database minimum date is treated as unset and
            // takes the voucher date.
            if (LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate)
            {
                info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;
            }

            // Common validation receives the filled-in defaults above together with the
            // authorization input built from this document. Any non-OK result stops the method
            // here.
            LANRERIAServiceRetObject CommonValidRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
            {
                return CommonValidRet;
            }

            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                // The narration is filled only when blank. It is built from the numbering setup
                // for this voucher type and the document setup's default narration.
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out errMsg)), lDocLock.DefaultNarration);
            }

            // The credit check uses the bill amount, the debit/credit setting (passed as its
            // GetHashCode integer), the voucher, party, sub-party and brand ids, and the voucher
            // date. A non-OK result means the limit check failed and is returned as is.
            CommonValidRet = LANRERIAWebGenericUtility.IsPartyCreditLimitExceed(apiData, info.BillingInfo.BillAmount, info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit.GetHashCode(), info.CommonInfo.VType, info.CommonInfo.ID, info.Party.id, info.SubParty.id, info.Brand.id, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), "");
            if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
            {
                return CommonValidRet;
            }
            // On success the result's JsonDataTable is deserialized into credit limit data. The
            // `as` cast yields null when the conversion gives another type, and in that case the
            // stored percentage is left unchanged.
            LANRERIAGetPartyCreditLimit lParty = LANRERIAConvert.JsonToClass(typeof(LANRERIAGetPartyCreditLimit), CommonValidRet.JsonDataTable) as LANRERIAGetPartyCreditLimit;
            if (lParty != null)
            {
                info.CommonInfo.VoucherProcessVariables.CreditLimitExceedPercentage = lParty.creditLimitExceedPercentage;
            }

            // The posting GL setup and billing setup are loaded only for their error path here: a
            // failed load stops validation with its message.
            LANRERIAPostingGLSetup lDocPost = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, info.CommonInfo.VType, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }

            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> lBillingSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, LANRERIAConvert.GetBillingSetupDocumentType(info.CommonInfo.VType), out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }

            LANRERIADocumentProperty lDocProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);

            // Rows are numbered from 1, so the third detail row is validated with
            // ClickedRowSequence 3.
            int lRow = 0;

            foreach (LANRERIAWebDocItemDetail lDetail in info.Detail)
            {
                lRow += 1;
                // A fresh input object is built for each row from CommonInfo. ListDetail carries
                // the whole list so the row check can see the other rows.
                LANRERIAValidateItemDetailInput lInput = new LANRERIAValidateItemDetailInput(info.CommonInfo);


                lInput.Detail = lDetail;
                lInput.ListDetail = info.Detail;
                lInput.IsGridEdit = false;
                lInput.ClickedRowSequence = lRow;
                // Every row is validated as a sales invoice made to cancellation, with no counter
                // property and outside grid edit.
                lInput.InvType = InvoiceType.Sales;
                lInput.MakeTo = LANRERIAMakeTo.Cancellation;
                lInput.CounterProperty = null;

                // Header godown, brand, currency, party and sub-party ids are copied onto each
                // row's input. The currency is the one possibly defaulted above.
                lInput.GodownID = info.Godown.id;
                lInput.BrandID = info.Brand.id;
                lInput.CurrencyID = info.Currency.id;
                lInput.PartyID = info.Party.id;
                lInput.SubPartyID = info.SubParty.id;

                // The first row that fails stops the loop, and later rows are not checked.
                CommonValidRet = FWDataFunctions.ValidateItemDetailInput(apiData, lInput);
                if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
                {
                    return CommonValidRet;
                }
            }
            // This point is also reached when Detail is empty, because the loop then validates
            // nothing.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
        }

        /// <summary>
        /// Validates a POS order. It follows the branch issue flow, adds a check that the bill
        /// amount is not below what is already adjusted against this voucher, and leaves the godown
        /// off the item rows.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidatePOSOrder(APIExtendedData apiData, LANRERIAWebPOSOrderInfo info)
        {
            string errMsg = "";
            if (info.ConvRate is 0)
            {
                info.ConvRate = 1;
            }
            FCANCompanyDivisionSetup lCompSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }

            FCANDocumentSetupForUse lDocLock = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }
            if (!LANRERIAValidateData.IsValidGUID(info.Currency.id)) //case other does not set curr. and popupmenu property of control getting error, said ok
            {
                info.Currency.id = lCompSetup.General.BaseCurrencyID;
            }

            // The rate and new mode are computed here without a message check between them. Each
            // call overwrites errMsg.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out errMsg);
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out errMsg);

            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo))
            {
                info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            }
            if (LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate)
            {
                info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;
            }

            LANRERIAServiceRetObject CommonValidRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
            {
                return CommonValidRet;
            }

            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out errMsg)), lDocLock.DefaultNarration);
            }

            // The credit limit check has the same inputs and result handling as in the branch
            // issue flow.
            CommonValidRet = LANRERIAWebGenericUtility.IsPartyCreditLimitExceed(apiData, info.BillingInfo.BillAmount, info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit.GetHashCode(), info.CommonInfo.VType, info.CommonInfo.ID, info.Party.id, info.SubParty.id, info.Brand.id, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), "");
            if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
            {
                return CommonValidRet;
            }
            LANRERIAGetPartyCreditLimit lParty = LANRERIAConvert.JsonToClass(typeof(LANRERIAGetPartyCreditLimit), CommonValidRet.JsonDataTable) as LANRERIAGetPartyCreditLimit;
            if (lParty != null)
            {
                info.CommonInfo.VoucherProcessVariables.CreditLimitExceedPercentage = lParty.creditLimitExceedPercentage;
            }


            // The amount already adjusted is fetched with this voucher's ID in both id arguments
            // and the debit/credit setting as an integer.
            double AlreadyAdjust = FWDataFunctions.GetAmountAdjusted(apiData, LANRERIAConvert.ToGuid(info.CommonInfo.ID), LANRERIAConvert.ToGuid(info.CommonInfo.ID), info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit.GetHashCode());
            // The bill may not fall below the adjusted amount. For example, a bill of 500 against
            // 800 already adjusted fails, and the message is formatted with 800. A bill equal to
            // the adjusted amount passes.
            if (info.BillingInfo.BillAmount < AlreadyAdjust)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, string.Format(LANRERIAResourceUtility.GetStringValue("", "MsgAmountAdjustedAndCanNotBeLessThan", StringType.Message.ToString()), AlreadyAdjust));
            }
            LANRERIAPostingGLSetup lDocPost = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, info.CommonInfo.VType, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }

            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> lBillingSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, LANRERIAConvert.GetBillingSetupDocumentType(info.CommonInfo.VType), out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }

            LANRERIADocumentProperty lDocProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);

            int lRow = 0;

            // Each item row is checked by the same per-row validation as the branch issue, except
            // that no godown id is set.
            foreach (LANRERIAWebDocItemDetail lDetail in info.Detail)
            {
                lRow += 1;
                LANRERIAValidateItemDetailInput lInput = new LANRERIAValidateItemDetailInput(info.CommonInfo);


                lInput.Detail = lDetail;
                lInput.ListDetail = info.Detail;
                lInput.IsGridEdit = false;
                lInput.ClickedRowSequence = lRow;
                lInput.InvType = InvoiceType.Sales;
                lInput.MakeTo = LANRERIAMakeTo.Cancellation;
                lInput.CounterProperty = null;

                lInput.BrandID = info.Brand.id;
                lInput.CurrencyID = info.Currency.id;
                lInput.PartyID = info.Party.id;
                lInput.SubPartyID = info.SubParty.id;

                CommonValidRet = FWDataFunctions.ValidateItemDetailInput(apiData, lInput);
                if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
                {
                    return CommonValidRet;
                }
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
        }
        /// <summary>
        /// Validates a material adjustment. It fills the header defaults and runs common
        /// validation, then fills a blank narration. There is no credit, reference-default or
        /// item-row check.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMaterialAdjustment(APIExtendedData apiData, LANRERIAWebMaterialAdjustmentInfo info)
        {
            string errMsg = "";
            if (info.ConvRate is 0)
            {
                info.ConvRate = 1;
            }
            // Company setup must load first, since an invalid currency id falls back to its base
            // currency.
            FCANCompanyDivisionSetup lCompSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }

            FCANDocumentSetupForUse lDocLock = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }
            if (!LANRERIAValidateData.IsValidGUID(info.Currency.id)) //case other does not set curr. and popupmenu property of control getting error, said ok
            {
                info.Currency.id = lCompSetup.General.BaseCurrencyID;
            }

            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out errMsg);

            // NewMode is set before common validation so that validation sees the recomputed mode.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out errMsg);
            
            LANRERIAServiceRetObject CommonValidRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
            {
                return CommonValidRet;
            }

            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out errMsg)), lDocLock.DefaultNarration);
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
        }

        /// <summary>
        /// Validates a material receipt or issue with the same header-only flow as the material
        /// adjustment: rate default, currency fallback, consolidation rate, new mode, common
        /// validation and narration.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMaterialReceiptIssue(APIExtendedData apiData, LANRERIAWebMaterialReceiptIssueInfo info)
        {
            string errMsg = "";
            if (info.ConvRate is 0)
            {
                info.ConvRate = 1;
            }

            FCANCompanyDivisionSetup lCompSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }

            FCANDocumentSetupForUse lDocLock = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }

            if (!LANRERIAValidateData.IsValidGUID(info.Currency.id)) //case other does not set curr. and popupmenu property of control getting error, said ok
            {
                info.Currency.id = lCompSetup.General.BaseCurrencyID;
            }


            // The consolidation rate is stored on the shared process variables before common
            // validation runs.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out errMsg);
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out errMsg);

            LANRERIAServiceRetObject CommonValidRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
            {
                return CommonValidRet;
            }

            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out errMsg)), lDocLock.DefaultNarration);
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
        }

        /// <summary>
        /// Validates an enquiry with the same header-only flow: rate and currency defaults,
        /// consolidation rate, new mode, common validation, then the narration default.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateEnquiry(APIExtendedData apiData, LANRERIAWebEnquiryInfo info)
        {
            string errMsg = "";
            if (info.ConvRate is 0)
            {
                info.ConvRate = 1;
            }

            FCANCompanyDivisionSetup lCompSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }

            FCANDocumentSetupForUse lDocLock = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }
            if (!LANRERIAValidateData.IsValidGUID(info.Currency.id)) //case other does not set curr. and popupmenu property of control getting error, said ok
            {
                info.Currency.id = lCompSetup.General.BaseCurrencyID;
            }

            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out errMsg);
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out errMsg);

            LANRERIAServiceRetObject CommonValidRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
            {
                return CommonValidRet;
            }

            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out errMsg)), lDocLock.DefaultNarration);
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
        }

        /// <summary>
        /// Validates a marketplace payment. There is no conversion-rate or currency default. The
        /// consolidation rate and new mode are computed before the document setup is loaded.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMarketPlace(APIExtendedData apiData, LANRERIAWebMarketPlacePaymentInfo info)
        {
            string errMsg = "";
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out errMsg);
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out errMsg);

            // The document setup is needed later for the default narration. A load failure ends
            // validation before common validation runs.
            FCANDocumentSetupForUse lDocLock = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }

            LANRERIAServiceRetObject CommonValidRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
            {
                return CommonValidRet;
            }

            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out errMsg)), lDocLock.DefaultNarration);
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
        }

        /// <summary>
        /// Validates a received PDC. Only the consolidation rate and new mode are filled in before
        /// common validation, and no narration default is applied.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidatePDCReceived(APIExtendedData apiData, LANRERIAWebPDCReceivedInfo info)
        {
            string errMsg = "";
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out errMsg);
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out errMsg);

            LANRERIAServiceRetObject CommonValidRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
            {
                return CommonValidRet;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
        }

        /// <summary>
        /// Validates a journal voucher. It fills the header, runs common validation and fills a
        /// blank narration. Then every ledger row goes through two checks in turn: the row's own
        /// IsValid, then the data-level ledger check.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateJournalVoucher(APIExtendedData apiData, LANRERIAWebJournalVoucherInfo info)
        {
            string errMsg = "";
            FCANDocumentSetupForUse lDocLock = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }
            // Unlike most flows above, a failed rate lookup here stops validation with its
            // message.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }
            LANRERIAServiceRetObject CommonValidRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
            {
                return CommonValidRet;
            }
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out errMsg)), lDocLock.DefaultNarration);
            }

            LANRERIADocumentProperty lDocProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            // Company setup is loaded after the narration and passed to each row's validation
            // input.
            FCANCompanyDivisionSetup lCompSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }
            // The row counter is 1-based and also written back to each detail's Sequence. Rows are
            // therefore renumbered 1, 2, 3 in list order, whatever Sequence they arrived with.
            int lRow = 0;
            foreach (LANRERIAWebDocLedgerDetail detail in info.Detail)
            {
                lRow += 1;
                detail.Sequence = lRow;
                // A new input object is built per row with the shared setups, the full detail
                // list, the voucher date, branch, ID and type. Here grid edit is on.
                LANRERIAInputFor_LedgerDetailValidation inputLedger = new LANRERIAInputFor_LedgerDetailValidation();
                inputLedger.ClickedRowSequence = lRow;
                inputLedger.CompanyDivisionSetup = lCompSetup;
                inputLedger.DocumentProperty = lDocProperty;
                inputLedger.DocumentSetup = lDocLock;
                inputLedger.IsGridEdit = true;
                inputLedger.lstDetails = info.Detail;
                inputLedger.VoucherDate = info.CommonInfo.VDate;
                inputLedger.BranchID = info.CommonInfo.Branch.id;
                inputLedger.VoucherID = info.CommonInfo.ID;
                inputLedger.vtype = info.CommonInfo.VType;
                // The sub-party flag is true only when the row's party id is a valid GUID and that
                // party's master info allows sub-parties. For an invalid id the && skips the
                // master lookup.
                inputLedger.IsSubPartyApplicable = LANRERIAValidateData.IsValidGUID(detail.Party.id) && LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, detail.Party.id, out errMsg).SubPartyApplicable;
                // The ledger attribute setup is fetched again for every row.
                inputLedger.GLAttributeSetup = LANRERIAWebServiceStaticData.GetLedgerAttributeSetup(apiData,out errMsg);



                // The row's own IsValid runs first. Only if it passes does the data-level check
                // run, and either failure is returned at once.
                CommonValidRet = detail.IsValid(inputLedger);
                if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
                {
                    return CommonValidRet;
                }

                CommonValidRet = FWDataFunctions.LedgerDetailInputIsValid(apiData, inputLedger, detail);
                if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
                {
                    return CommonValidRet;
                }
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
        }

        /// <summary>
        /// Validates an expense claim. It runs the document setup, consolidation rate, common
        /// validation and narration steps, then loads the document property and company setup.
        /// Their only effect here is to end validation if the company setup fails to load.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateExpenseClaim(APIExtendedData apiData, LANRERIAWebExpenseClaimInfo info)
        {
            string errMsg = "";
            FCANDocumentSetupForUse lDocLock = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }
            
            // A failed rate lookup ends validation here, before common validation.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }
            LANRERIAServiceRetObject CommonValidRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
            {
                return CommonValidRet;
            }
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out errMsg)), lDocLock.DefaultNarration);
            }

            LANRERIADocumentProperty lDocProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            FCANCompanyDivisionSetup lCompSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
        }

        /// <summary>
        /// Validates an employee trouble ticket. It sets only the consolidation rate and then runs
        /// common validation.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateEmployeeTroubleTicket(APIExtendedData apiData, LANRERIAWebEmployeeTroubleTicketInfo info)
        {
            string errMsg = "";
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out errMsg);
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, errMsg);
            }
            // The authorization input is built directly from CommonInfo with a new
            // LANRERIAWebVoucherAuthorizationInfo, rather than from the document's own
            // InputFor_VoucherAuthorizationInfo.
            LANRERIAServiceRetObject CommonValidRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, new LANRERIAWebVoucherAuthorizationInfo(info.CommonInfo));
            if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
            {
                return CommonValidRet;
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
        }
        
        /// <summary>
        /// Validates a leave application. Common validation runs first, then the check for
        /// overlapping leave, then the rule that leave rows form an unbroken run of days, and
        /// finally the continuation check against earlier leave.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateLeaveApplication(APIExtendedData apiData, LANRERIAWebLeaveApplicationInfo info)
        {
            string errMsg = "";
            LANRERIAServiceRetObject CommonValidRet = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
            {
                return CommonValidRet;
            }
            // Overlapping leave is checked for this employee, with the application's own ID passed
            // as a separate argument.
            CommonValidRet = EmployeeAlreadyOnLeave(apiData, LANRERIAConvert.ToGuid(info.Employee.id), LANRERIAConvert.ToGuid(info.CommonInfo.ID), out errMsg);
            if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
            {
                return CommonValidRet;
            }
            else
            {
                //Is employee leave application in continuation. (Current "LeaveToDate" is in previous continuation.
                for (int i = 0; i < info.lstDetail.Count; i++)
                {
                    
                    // Only the last row has no next row to compare with, so a list of zero or one
                    // row passes this loop.
                    if (i < info.lstDetail.Count - 1)
                    {
                        // Each row must end exactly one day before the next row starts. For
                        // example, a row ending on the 10th must be followed by one starting on
                        // the 11th. A gap, an overlap or rows out of date order all fail.
                        if (LANRERIAConvert.ToDateTimeFromString(info.lstDetail[i].ToDate).AddDays(1) != LANRERIAConvert.ToDateTime(info.lstDetail[i+1].FromDate))
                        {
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Leave Period not in Continuaton");                   
                        }
                    }
                }
                // Continuity with earlier applications is checked only after the rows themselves
                // are known to be contiguous.
                CommonValidRet = LeaveInContinuation(apiData, info, out errMsg);
                if (CommonValidRet.ReturnCode != LANRERIAServiceError.OK)
                {
                    return CommonValidRet;
                }
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
        }

    }
}
