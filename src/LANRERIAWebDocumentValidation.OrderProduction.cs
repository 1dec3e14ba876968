/*
 * Checks six kinds of order and production documents, and fills defaults into the passed info
 * object as it goes. Each method follows the same order: load the company division and document
 * setups, get the consolidation rate for the voucher date, resolve new-or-edit mode, default the
 * reference number and date, run DocumentCommonValidation, default the narration, then load the
 * posting GL and billing setups. Setup lookups report failure through the shared ErrMsg out
 * string, and where it is checked, a non-blank message becomes an ErrNotDefined result that ends
 * validation. The order, production order and proforma methods then pass each detail row to
 * FWDataFunctions.ValidateItemDetailInput and return the first non-success result.
 */
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class LANRERIAWebDocumentValidation
    {
        /// <summary>
        /// Validates an order document in place: header defaults are written back into info before
        /// the common, credit-limit and per-row checks run, so a caller sees the filled values even
        /// when validation later fails.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateOrder(APIExtendedData apiData, LANRERIAWebOrderInfo info)
        {
            // One error string is reused as the out target of every lookup; each call overwrites
            // it, so each check must come straight after the call it guards.
            string ErrMsg = "";

            // A zero conversion rate is replaced with 1 before anything else reads it, so an unset
            // rate acts as one-to-one instead of zeroing converted amounts.
            if (info.ConvRate == 0) info.ConvRate = 1;

            // MasterSetup must be loaded before the currency default below, which reads its base
            // currency id.
            FCANCompanyDivisionSetup MasterSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);

            // The document setup is keyed by voucher type; its DefaultNarration is used later when
            // the narration is blank.
            FCANDocumentSetupForUse DocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);


            // A currency id that is not a valid GUID is replaced with the company's base currency.
            // This has to happen before the row loop, because each row's input copies Currency.id.
            if (!LANRERIAValidateData.IsValidGUID(info.Currency.id)) info.Currency.id = MasterSetup.General.BaseCurrencyID;
            // This rate is looked up from the voucher date alone. A failed lookup stops
            // validation here.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData,
                                                                                                                LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate),
                                                                                                                out ErrMsg);

            // A failed rate lookup returns ErrNotDefined with the lookup's own message, so the
            // caller sees the setup error text.
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);
            // The resolved mode replaces the incoming NewMode flag. It is worked out from the
            // voucher type, the document ID and the flag that was sent.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);
            // A blank or whitespace reference number defaults to the combined voucher number.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo)) info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            // A reference date that converts to DBMinimumDate is treated as unset and gets the
            // voucher date string. For example, if ReferenceDate converts to DBMinimumDate and
            // VDate is set, ReferenceDate becomes a copy of VDate.
            if ((LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate)) info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;


            // Common validation runs after the mode and reference defaults, so it sees the
            // resolved NewMode and the filled reference fields. Its result is returned unchanged
            // on any non-success code.
            LANRERIAServiceRetObject ret = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo,
                                                                info.InputFor_VoucherAuthorizationInfo());
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;

            // Narration is filled only when blank, from the document numbering setup for this
            // voucher type and the document setup's default narration. Any error text from this
            // lookup is not checked.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(
                    LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(
                        LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out ErrMsg)), DocumentSetup.DefaultNarration);
            }

            // The credit limit is checked against the bill amount. The voucher debit/credit
            // direction is cast to int, and the check uses the party, sub-party, brand and voucher
            // date. The document ID is passed too.
            ret = LANRERIAWebGenericUtility.IsPartyCreditLimitExceed(apiData, info.BillingInfo.BillAmount, (int)info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit,
                                                                 info.CommonInfo.VType, info.CommonInfo.ID, info.Party.id, info.SubParty.id, info.Brand.id,
                                                                 LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), "");
            // A non-success credit-limit result ends validation before any row is checked.
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
            // The credit-limit result's JsonDataTable is deserialized. If it does not convert to
            // LANRERIAGetPartyCreditLimit, the "as" cast yields null and the stored exceed
            // percentage is left as it was.
            LANRERIAGetPartyCreditLimit limit = LANRERIAConvert.JsonToClass(typeof(LANRERIAGetPartyCreditLimit), ret.JsonDataTable) as LANRERIAGetPartyCreditLimit;
            if (limit != null)
            {
                info.CommonInfo.VoucherProcessVariables.CreditLimitExceedPercentage = limit.creditLimitExceedPercentage;
            }

            // The posting GL setup for the voucher type must load; a lookup error stops validation
            // with that message.
            LANRERIAPostingGLSetup PostingGL = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, info.CommonInfo.VType, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);

            // Billing setup is looked up by the billing-setup document type mapped from the
            // voucher type, not by the voucher type directly. A lookup error stops validation.
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> ListSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, LANRERIAConvert.GetBillingSetupDocumentType(info.CommonInfo.VType), out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);


            LANRERIADocumentProperty MenuItemProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            // A 1-based counter gives each row its position. For example, the third row in Detail
            // is validated with ClickedRowSequence 3.
            int validatedRowCount = 0;

            foreach (LANRERIAWebDocItemDetail _detail in info.Detail)
            {
                validatedRowCount++;
                // A fresh input object is built for each row from CommonInfo, so one row's
                // settings do not carry over to the next.
                LANRERIAValidateItemDetailInput inputValidateData = new LANRERIAValidateItemDetailInput(info.CommonInfo);
                inputValidateData.Detail = _detail;
                // The whole detail list is passed along with the current row, so row validation
                // can look at the other rows.
                inputValidateData.ListDetail = info.Detail;
                // Rows are validated as a whole-document pass rather than a single grid edit. The
                // invoice type is fixed to goods, MakeTo is Ignore and no counter property is
                // given.
                inputValidateData.IsGridEdit = false;
                inputValidateData.ClickedRowSequence = validatedRowCount;
                inputValidateData.InvType = InvoiceType.Goods;
                inputValidateData.DynamicParentType = info.ParentDocumentOnUI;
                inputValidateData.MakeTo = LANRERIAMakeTo.Ignore;
                inputValidateData.CounterProperty = null;
                // Header godown, brand, currency, party and sub-party ids are copied into every
                // row's input. The currency id here is the value already defaulted above.
                inputValidateData.GodownID = info.Godown.id;
                inputValidateData.BrandID = info.Brand.id;
                inputValidateData.CurrencyID = info.Currency.id;
                inputValidateData.PartyID = info.Party.id;
                inputValidateData.SubPartyID = info.SubParty.id;
                ret = FWDataFunctions.ValidateItemDetailInput(apiData, inputValidateData);
                // The first failing row ends validation, and rows after it are not checked.
                if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;  
            }
            // Success comes only after every row passes. An empty Detail list skips the loop and
            // succeeds straight away.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }


        /// <summary>
        /// Validates a production order with the same header sequence as ValidateOrder. It does not
        /// default ConvRate or Currency.id, and it makes no separate credit-limit call.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateProductionOrder(APIExtendedData apiData, LANRERIAWebProductionOrderInfo info)
        {
            string ErrMsg = "";

            FCANCompanyDivisionSetup MasterSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);

            FCANDocumentSetupForUse DocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);


            
            // The consolidation rate is taken from the voucher date; a lookup error returns
            // ErrNotDefined.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData,
                                                                                                                LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate),
                                                                                                                out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);

            // NewMode is replaced by the mode resolved from voucher type, ID and the incoming
            // flag. An error message stops validation.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);
            // Blank reference number and minimum reference date get the same defaults as the order
            // path: the combined voucher number and the voucher date.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo)) info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            if ((LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate)) info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;


            // Runs after the header defaults so common validation sees them. A non-success code is
            // returned as is.
            LANRERIAServiceRetObject ret = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo,
                                                                info.InputFor_VoucherAuthorizationInfo());
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;

            // A blank narration is filled from the numbering setup and the document's default
            // narration; any error text from this lookup is not checked.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(
                    LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(
                        LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out ErrMsg)), DocumentSetup.DefaultNarration);

            }
            // Here ret still holds the DocumentCommonValidation result. The exceed percentage is
            // set only if that result's JsonDataTable converts to credit-limit data; otherwise it
            // stays unchanged.
            LANRERIAGetPartyCreditLimit limit = LANRERIAConvert.JsonToClass(typeof(LANRERIAGetPartyCreditLimit), ret.JsonDataTable) as LANRERIAGetPartyCreditLimit;
            if (limit != null)
            {
                info.CommonInfo.VoucherProcessVariables.CreditLimitExceedPercentage = limit.creditLimitExceedPercentage;
            }
            // The posting GL setup must load for this voucher type, or validation stops with the
            // lookup message.
            LANRERIAPostingGLSetup PostingGL = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, info.CommonInfo.VType, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);

            // Billing setup is keyed by the billing-setup document type mapped from the voucher
            // type.
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> ListSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, LANRERIAConvert.GetBillingSetupDocumentType(info.CommonInfo.VType), out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);


            LANRERIADocumentProperty MenuItemProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            // Row positions are 1-based, counted in Detail order.
            int validatedRowCount = 0;

            // Each row is built like the order path's rows: a fresh input from CommonInfo, the
            // full list, goods invoice type, MakeTo Ignore, and header godown, brand, party and
            // sub-party ids. No currency id is assigned.
            foreach (LANRERIAWebDocItemDetail _detail in info.Detail)
            {
                validatedRowCount++;
                LANRERIAValidateItemDetailInput inputValidateData = new LANRERIAValidateItemDetailInput(info.CommonInfo);
                inputValidateData.Detail = _detail;
                inputValidateData.ListDetail = info.Detail;
                inputValidateData.IsGridEdit = false;
                inputValidateData.ClickedRowSequence = validatedRowCount;
                inputValidateData.InvType = InvoiceType.Goods;
                inputValidateData.DynamicParentType = info.ParentDocumentOnUI;
                inputValidateData.MakeTo = LANRERIAMakeTo.Ignore;
                inputValidateData.CounterProperty = null;
                inputValidateData.GodownID = info.Godown.id;
                inputValidateData.BrandID = info.Brand.id;
                inputValidateData.PartyID = info.Party.id;
                inputValidateData.SubPartyID = info.SubParty.id;
                ret = FWDataFunctions.ValidateItemDetailInput(apiData, inputValidateData);
                // The first non-success row result is returned, and later rows are skipped.
                if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
            }
            // Reached only when every row passes, or when Detail is empty.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }

        /// <summary>
        /// Validates a proforma invoice with the same steps and order as ValidateOrder, including
        /// the ConvRate and currency defaults, the credit-limit call and the per-row checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateProformaInvoice(APIExtendedData apiData, LANRERIAWebProformaInvoiceInfo info)
        {
            string ErrMsg = "";

            // A zero rate becomes 1 so later conversions do not multiply by zero.
            if (info.ConvRate == 0) info.ConvRate = 1;

            FCANCompanyDivisionSetup MasterSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);

            FCANDocumentSetupForUse DocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);


            // An invalid currency GUID falls back to the base currency from MasterSetup. This must
            // come after MasterSetup loads and before rows copy Currency.id.
            if (!LANRERIAValidateData.IsValidGUID(info.Currency.id)) info.Currency.id = MasterSetup.General.BaseCurrencyID;
            // The consolidation rate is looked up from the voucher date; a lookup failure returns
            // ErrNotDefined.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData,
                                                                                                                LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate),
                                                                                                                out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);

            // NewMode is replaced by the resolved mode. An error message stops validation before
            // any defaults are written.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);
            // A blank reference number becomes the combined voucher number. A reference date that
            // converts to DBMinimumDate becomes the voucher date.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo)) info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            if ((LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate)) info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;


            // Common validation sees the defaults set above, and its failing result is returned
            // unchanged.
            LANRERIAServiceRetObject ret = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo,
                                                                info.InputFor_VoucherAuthorizationInfo());
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;

            // A blank narration gets the default built from numbering setup and document setup.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(
                    LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(
                        LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out ErrMsg)), DocumentSetup.DefaultNarration);
            }

            // The party credit-limit check uses the bill amount, the debit/credit direction as
            // int, the party, sub-party and brand ids, and the voucher date.
            ret = LANRERIAWebGenericUtility.IsPartyCreditLimitExceed(apiData, info.BillingInfo.BillAmount, (int)info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit,
                                                                 info.CommonInfo.VType, info.CommonInfo.ID, info.Party.id, info.SubParty.id, info.Brand.id,
                                                                 LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), "");
            // A non-success credit-limit result is returned before the percentage is read or any
            // setup is loaded.
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
            // A result that does not convert to credit-limit data leaves the exceed percentage
            // untouched.
            LANRERIAGetPartyCreditLimit limit = LANRERIAConvert.JsonToClass(typeof(LANRERIAGetPartyCreditLimit), ret.JsonDataTable) as LANRERIAGetPartyCreditLimit;
            if (limit != null)
            {
                info.CommonInfo.VoucherProcessVariables.CreditLimitExceedPercentage = limit.creditLimitExceedPercentage;
            }

            // Posting GL and billing setups must both load; each error message stops validation
            // with ErrNotDefined.
            LANRERIAPostingGLSetup PostingGL = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, info.CommonInfo.VType, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);

            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> ListSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, LANRERIAConvert.GetBillingSetupDocumentType(info.CommonInfo.VType), out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);

            LANRERIADocumentProperty MenuItemProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            // Row sequence starts at 1 for the first detail row.
            int validatedRowCount = 0;

            // Every row is validated with header ids copied in, including the defaulted currency
            // id. The first failure is returned.
            foreach (LANRERIAWebDocItemDetail _detail in info.Detail)
            {
                validatedRowCount++;
                LANRERIAValidateItemDetailInput inputValidateData = new LANRERIAValidateItemDetailInput(info.CommonInfo);
                inputValidateData.Detail = _detail;
                inputValidateData.ListDetail = info.Detail;
                inputValidateData.IsGridEdit = false;
                inputValidateData.ClickedRowSequence = validatedRowCount;
                inputValidateData.InvType = InvoiceType.Goods;
                inputValidateData.DynamicParentType = info.ParentDocumentOnUI;
                inputValidateData.MakeTo = LANRERIAMakeTo.Ignore;
                inputValidateData.CounterProperty = null;
                inputValidateData.GodownID = info.Godown.id;
                inputValidateData.BrandID = info.Brand.id;
                inputValidateData.CurrencyID = info.Currency.id;
                inputValidateData.PartyID = info.Party.id;
                inputValidateData.SubPartyID = info.SubParty.id;
                ret = FWDataFunctions.ValidateItemDetailInput(apiData, inputValidateData);
                if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
            }
            // Success needs every row to pass; an empty Detail list succeeds straight away.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }


        /// <summary>
        /// Runs the shared header steps for a mobile production job card and checks no detail rows.
        /// It returns success once common validation passes and the posting GL and billing setups
        /// load.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMobProductionJobCardInfo(APIExtendedData apiData, LANRERIAWebMobProductionJobCardInfo info)
        {
            string ErrMsg = "";

            // Company division and document setup errors stop validation with ErrNotDefined.
            FCANCompanyDivisionSetup MasterSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);

            FCANDocumentSetupForUse DocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);


            // The consolidation rate for the voucher date is stored on the voucher process
            // variables before common validation runs.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData,
                                                                                                                LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate),
                                                                                                                out ErrMsg);

            // NewMode is replaced with the resolved mode before the reference defaults and common
            // validation.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out ErrMsg);
            // A blank reference number becomes the combined voucher number. A reference date that
            // converts to DBMinimumDate becomes the voucher date.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo)) info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            if ((LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate)) info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;


            // A non-success code from common validation is returned unchanged.
            LANRERIAServiceRetObject ret = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo,
                                                                info.InputFor_VoucherAuthorizationInfo());
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;

            // A blank narration is filled from numbering setup and the document's default
            // narration.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(
                    LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(
                        LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out ErrMsg)), DocumentSetup.DefaultNarration);
            }
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
            // ret still holds the common validation result, so the exceed percentage is set only
            // when that result's JsonDataTable converts to credit-limit data.
            LANRERIAGetPartyCreditLimit limit = LANRERIAConvert.JsonToClass(typeof(LANRERIAGetPartyCreditLimit), ret.JsonDataTable) as LANRERIAGetPartyCreditLimit;
            if (limit != null)
            {
                info.CommonInfo.VoucherProcessVariables.CreditLimitExceedPercentage = limit.creditLimitExceedPercentage;
            }
            // Posting GL and billing setups must load for this voucher type, or validation stops
            // with the lookup message.
            LANRERIAPostingGLSetup PostingGL = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, info.CommonInfo.VType, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);

            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> ListSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, LANRERIAConvert.GetBillingSetupDocumentType(info.CommonInfo.VType), out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);


            LANRERIADocumentProperty MenuItemProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            int validatedRowCount = 0;

 
                // Success is returned without any per-row validation.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }

        /// <summary>
        /// Validates a mobile production assembling document with the same header-only sequence as
        /// the job card method, with no per-row checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMobProductionAssembling(APIExtendedData apiData, LANRERIAWebMobProductionAssembling info)
        {
            string ErrMsg = "";

            FCANCompanyDivisionSetup MasterSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);

            FCANDocumentSetupForUse DocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);


            // The consolidation rate is stored from the voucher date lookup before the mode is
            // resolved.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData,
                                                                                                                LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate),
                                                                                                                out ErrMsg);

            // The resolved mode replaces NewMode, then the reference number and date get their
            // defaults.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out ErrMsg);
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo)) info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            if ((LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate)) info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;


            // Common validation runs on the defaulted header, and its failure is returned
            // unchanged.
            LANRERIAServiceRetObject ret = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo,
                                                                info.InputFor_VoucherAuthorizationInfo());
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;

            // A blank narration is filled from numbering setup and the default narration.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(
                    LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(
                        LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out ErrMsg)), DocumentSetup.DefaultNarration);
            }
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
            // The credit-limit percentage is copied only if the common validation result converts
            // to credit-limit data.
            LANRERIAGetPartyCreditLimit limit = LANRERIAConvert.JsonToClass(typeof(LANRERIAGetPartyCreditLimit), ret.JsonDataTable) as LANRERIAGetPartyCreditLimit;
            if (limit != null)
            {
                info.CommonInfo.VoucherProcessVariables.CreditLimitExceedPercentage = limit.creditLimitExceedPercentage;
            }
            // Posting GL and billing setup lookup errors each end validation with ErrNotDefined.
            LANRERIAPostingGLSetup PostingGL = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, info.CommonInfo.VType, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);

            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> ListSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, LANRERIAConvert.GetBillingSetupDocumentType(info.CommonInfo.VType), out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);


            LANRERIADocumentProperty MenuItemProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            int validatedRowCount = 0;



            // Success is returned once the setups load, with no row validation.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }

        /// <summary>
        /// Validates a mobile finishing and packaging document with the same header-only sequence
        /// as the other two mobile methods.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMobProductionFinishingAndPackaging(APIExtendedData apiData, LANRERIAWebMobProductionFinishingAndPackaging info)
        {
            string ErrMsg = "";

            FCANCompanyDivisionSetup MasterSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);

            FCANDocumentSetupForUse DocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);


            // The voucher-date consolidation rate is stored before NewMode and the reference
            // defaults are resolved.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData,
                                                                                                                LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate),
                                                                                                                out ErrMsg);

            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out ErrMsg);
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo)) info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            if ((LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate)) info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;


            // Common validation sees the defaulted reference fields, and a non-success code is
            // returned as is.
            LANRERIAServiceRetObject ret = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo,
                                                                info.InputFor_VoucherAuthorizationInfo());
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;

            // A blank narration gets the numbering-setup default.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(
                    LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(
                        LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out ErrMsg)), DocumentSetup.DefaultNarration);
            }
            if (ret.ReturnCode != LANRERIAServiceError.Success) return ret;
            // The exceed percentage changes only when the common validation result converts to
            // credit-limit data.
            LANRERIAGetPartyCreditLimit limit = LANRERIAConvert.JsonToClass(typeof(LANRERIAGetPartyCreditLimit), ret.JsonDataTable) as LANRERIAGetPartyCreditLimit;
            if (limit != null)
            {
                info.CommonInfo.VoucherProcessVariables.CreditLimitExceedPercentage = limit.creditLimitExceedPercentage;
            }
            // Both posting GL and billing setups must load, or validation stops with the lookup
            // error.
            LANRERIAPostingGLSetup PostingGL = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, info.CommonInfo.VType, out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);

            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> ListSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, LANRERIAConvert.GetBillingSetupDocumentType(info.CommonInfo.VType), out ErrMsg);
            if (!string.IsNullOrWhiteSpace(ErrMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ErrNotDefined, ErrMsg);


            LANRERIADocumentProperty MenuItemProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            int validatedRowCount = 0;

            // Success is returned without checking any detail rows.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }
    }
}
