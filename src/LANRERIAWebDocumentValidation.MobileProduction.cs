/*
 * Validation checks for a set of production document types. Each method takes the API context and
 * a document-specific info object and returns a LANRERIAServiceRetObject whose ReturnCode is NONE
 * on success, or SERVICE_ERROR with a message from the first lookup that reports a non-blank error
 * string. Every method first loads the company division setup and then the document setup for
 * info.CommonInfo.VType. All but the carton and bin QC testing methods then write into
 * info.CommonInfo: some only the new-mode flag, others also the conversion rate, reference number
 * and date, narration and credit-limit percentage, so callers see the adjusted document
 * afterwards. The fuller methods run DocumentCommonValidation and then the posting and billing
 * setup lookups, and the PCB allocation method adds two database queries on the scanned PCB serial
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Integration;
using LANRERIAIntUtility;
using Newtonsoft.Json;
using MySql.Data.MySqlClient;

namespace SyreZa
{      
    internal static partial class LANRERIAWebDocumentValidation
    {
        /// <summary>
        /// Runs the full check sequence: the two setup lookups, values defaulted into
        /// info.CommonInfo, DocumentCommonValidation, the credit-limit percentage, and then the
        /// posting and billing setup lookups. The first lookup that sets a non-blank error string,
        /// or a common validation whose ReturnCode is not NONE, is returned at once. Otherwise the
        /// result is a bare NONE, and the useful output is the set of changes written into
        /// info.CommonInfo.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMobProductionBoxWeighment(APIExtendedData apiData, LANRERIAWebMobProductionBoxWeighmentInfo info)
        {
            // One out-parameter is shared by every lookup in the method, and each call overwrites
            // it, so a check on it reflects only the call made just before.
            string mErrorString = "";

            //Company Division check
            FCANCompanyDivisionSetup pCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out mErrorString);
            // This early exit happens before anything in info is touched, so a division setup
            // failure leaves the document exactly as the caller sent it.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            // The document setup is keyed by voucher type, and its DefaultNarration is read later
            // if the caller left the narration blank.
            FCANDocumentSetupForUse pDocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out mErrorString);
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            //For setting the conversion rate to process
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out mErrorString);

            //Set New Mode
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out mErrorString);

            // A blank or whitespace ReferenceNo falls back to VNo.CombineVoucherNumber. This runs
            // before DocumentCommonValidation, so that call already receives the filled-in value.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo)) { info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber; }
            // A reference date that parses to DBMinimumDate is replaced by the voucher date
            // string, so from here on the reference date is never left at the minimum date.
            if (LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate) { info.CommonInfo.ReferenceDate = info.CommonInfo.VDate; }
            // info is passed both as the document and through InputFor_VoucherAuthorizationInfo.
            // Besides its ReturnCode, the result carries JsonDataTable, which is read for the
            // credit limit further down.
            LANRERIAServiceRetObject pDocumentCommonValid = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            // A failed common validation is returned unchanged with its own code and message. The
            // reference defaults above have already been written, but narration and credit limit
            // are left as they were.
            if (pDocumentCommonValid.ReturnCode != LANRERIAServiceError.NONE) { return pDocumentCommonValid; }
            // Narration is generated only when the caller sent it blank or whitespace. A supplied
            // narration is kept.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                // The numbering setup fetched for the voucher type is passed through a second
                // GetDocumentNumberingSetup overload. That result, together with the document
                // setup's DefaultNarration, goes to the info object's GetDefaultNarration.
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out mErrorString)), pDocumentSetup.DefaultNarration);
            }
            if (pDocumentCommonValid.ReturnCode != LANRERIAServiceError.NONE) { return pDocumentCommonValid; }

            // JsonToClass turns the JSON text returned by common validation into a credit-limit
            // object. The as cast gives null when the result is not of that type.
            LANRERIAGetPartyCreditLimit pPartyCreditLimitInfo = LANRERIAConvert.JsonToClass(typeof(LANRERIAGetPartyCreditLimit), pDocumentCommonValid.JsonDataTable) as LANRERIAGetPartyCreditLimit;
            // The exceed percentage is copied only when a credit-limit object came back, so
            // otherwise CreditLimitExceedPercentage keeps whatever value it already had.
            if (pPartyCreditLimitInfo != null) { info.CommonInfo.VoucherProcessVariables.CreditLimitExceedPercentage = pPartyCreditLimitInfo.creditLimitExceedPercentage; }

            //for posting setup check
            LANRERIAPostingGLSetup pPostingSetup = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, info.CommonInfo.VType, out mErrorString);
            // A posting GL setup failure for the voucher type ends validation here, after
            // reference, narration and credit-limit values have already been written into
            // info.CommonInfo.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            //for Billing setup check
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> pBillingSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, LANRERIAConvert.GetBillingSetupDocumentType(info.CommonInfo.VType), out mErrorString);
            // The billing setup is looked up by the document type that GetBillingSetupDocumentType
            // derives from the voucher type, not by the voucher type itself.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            // Menu item properties are read by voucher type alone, with no error out-parameter, so
            // no failure check follows this call.
            LANRERIADocumentProperty mFormProperties = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);

            // Success carries only the NONE code and no message.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE);
        }

        /// <summary>
        /// Follows the same steps and early exits as the box weighment check, one for one, applied
        /// to the box QC testing info type.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMobProductionBoxQCTestingInfo(APIExtendedData apiData, LANRERIAWebMobProductionBOXQCTestingInfo info)
        {
            // Shared error string, overwritten by each lookup in turn.
            string mErrorString = "";

            //Company Division check
            FCANCompanyDivisionSetup pCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out mErrorString);
            // Failing here leaves info untouched, because nothing has been written to it yet.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            // DefaultNarration from this setup is used only if narration is blank.
            FCANDocumentSetupForUse pDocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out mErrorString);
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            //For setting the conversion rate to process
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out mErrorString);

            //Set New Mode
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out mErrorString);

            // Defaults the reference number to the combined voucher number before common
            // validation sees the document.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo)) { info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber; }
            // A reference date at DBMinimumDate takes the voucher date instead.
            if (LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate) { info.CommonInfo.ReferenceDate = info.CommonInfo.VDate; }
            // The result's JsonDataTable feeds the credit-limit step below.
            LANRERIAServiceRetObject pDocumentCommonValid = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            // Common validation failures are passed back with their own code and message.
            if (pDocumentCommonValid.ReturnCode != LANRERIAServiceError.NONE) { return pDocumentCommonValid; }
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                // Builds the default narration from the numbering setup and the document setup's
                // DefaultNarration.
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out mErrorString)), pDocumentSetup.DefaultNarration);
            }
            if (pDocumentCommonValid.ReturnCode != LANRERIAServiceError.NONE) { return pDocumentCommonValid; }

            // Gives null when JsonDataTable does not yield a credit-limit object.
            LANRERIAGetPartyCreditLimit pPartyCreditLimitInfo = LANRERIAConvert.JsonToClass(typeof(LANRERIAGetPartyCreditLimit), pDocumentCommonValid.JsonDataTable) as LANRERIAGetPartyCreditLimit;
            // The percentage is copied only for a non-null credit-limit object.
            if (pPartyCreditLimitInfo != null) { info.CommonInfo.VoucherProcessVariables.CreditLimitExceedPercentage = pPartyCreditLimitInfo.creditLimitExceedPercentage; }

            //for posting setup check
            LANRERIAPostingGLSetup pPostingSetup = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, info.CommonInfo.VType, out mErrorString);
            // The posting GL setup for the voucher type must resolve without an error string.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            //for Billing setup check
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> pBillingSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, LANRERIAConvert.GetBillingSetupDocumentType(info.CommonInfo.VType), out mErrorString);
            // The billing setup is keyed by the derived billing document type.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            LANRERIADocumentProperty mFormProperties = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);

            // Returns NONE with no message.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE);
        }
        
        /// <summary>
        /// Lighter check. Only the division and document setup lookups can fail it, and info is
        /// never modified, so no new mode, reference defaults or narration are applied.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMobProductionCartonQCTesting(APIExtendedData apiData, LANRERIAMobileProdCartonQCinfo info)
        {
            // Shared error string for the two setup lookups.
            string mErrorString = "";

            //Company Division check
            FCANCompanyDivisionSetup pCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out mErrorString);
            // The division setup must resolve before the document setup is tried.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            FCANDocumentSetupForUse pDocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out mErrorString);
            // The document setup for the voucher type is the last check that can fail.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }
          

            // Read after both setups resolve, with no error check.
            LANRERIADocumentProperty mFormProperties = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);

            // NONE is returned once both setups resolved.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE);
        }

        /// <summary>
        /// Same two-lookup check as the carton QC method, for bin QC info. info is left unchanged.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMobProductionBinQCTesting(APIExtendedData apiData, LANRERIAMobileProdBinQCinfo info)
        {
            string mErrorString = "";

            //Company Division check
            FCANCompanyDivisionSetup pCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out mErrorString);
            // Division setup failure returns its message as SERVICE_ERROR.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            FCANDocumentSetupForUse pDocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out mErrorString);
            // Document setup failure for the voucher type returns its message.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }


            // Read by voucher type alone, with no error out-parameter.
            LANRERIADocumentProperty mFormProperties = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);

            // NONE is returned once both setups resolved.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE);
        }


        /// <summary>
        /// Adds only the new-mode update to the two setup checks. There is no conversion rate,
        /// reference default, common validation or narration step, so success means the two setups
        /// resolved.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMobProductionMasterCartonCreation(APIExtendedData apiData, LANRERIAWebMobProductionMasterCartonInfo info)
        {
            // Shared error string for the lookups below.
            string mErrorString = "";

            //Company Division check
            FCANCompanyDivisionSetup pCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out mErrorString);
            // Exits before NewMode is written if the division setup fails.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            FCANDocumentSetupForUse pDocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out mErrorString);
            // Exits before NewMode is written if the document setup fails.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }
            

            //Set New Mode
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out mErrorString);


            // Read by voucher type with no error out-parameter.
            LANRERIADocumentProperty mFormProperties = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);

            // NONE is returned once both setups resolved and NewMode is set.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE);
        }

        /// <summary>
        /// Same steps as the master carton creation check: two setup lookups, then NewMode from
        /// SetNewMode using the voucher type, ID and incoming NewMode.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMobProductionBinCreation(APIExtendedData apiData, LANRERIAWebMobProductionBinCreationInfo info)
        {
            // Shared error string for the lookups below.
            string mErrorString = "";

            //Company Division check
            FCANCompanyDivisionSetup pCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out mErrorString);
            // Division setup failure returns before info changes.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            FCANDocumentSetupForUse pDocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out mErrorString);
            // Document setup failure returns before info changes.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }


            //Set New Mode
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out mErrorString);


            // Read by voucher type with no error out-parameter.
            LANRERIADocumentProperty mFormProperties = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);

            // NONE is returned once both setups resolved.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE);
        }

        /// <summary>
        /// Runs the setup lookups, conversion rate, new mode, reference defaults, common validation
        /// and narration steps. It stops before the credit limit, posting and billing lookups, and
        /// reads no menu properties.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMobProductionMasterCartonWithTransfer(APIExtendedData apiData, LANRERIAWebMobProductionMasterCartonWithTransferInfo info)
        {
            // Shared error string for the lookups below.
            string mErrorString = "";

            //Company Division check
            FCANCompanyDivisionSetup pCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out mErrorString);
            // Division setup failure returns before info changes.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            FCANDocumentSetupForUse pDocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out mErrorString);
            // Document setup failure returns before info changes.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            //For setting the conversion rate to process
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out mErrorString);

            //Set New Mode
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out mErrorString);

            // Blank ReferenceNo takes the combined voucher number.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo)) { info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber; }
            // A reference date at DBMinimumDate takes the voucher date.
            if (LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate) { info.CommonInfo.ReferenceDate = info.CommonInfo.VDate; }
            // The common validation result decides whether this check can succeed.
            LANRERIAServiceRetObject pDocumentCommonValid = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            // Its failure is passed back unchanged.
            if (pDocumentCommonValid.ReturnCode != LANRERIAServiceError.NONE) { return pDocumentCommonValid; }
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                // Default narration comes from the numbering setup and the document setup's
                // DefaultNarration.
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out mErrorString)), pDocumentSetup.DefaultNarration);
            }
            if (pDocumentCommonValid.ReturnCode != LANRERIAServiceError.NONE) { return pDocumentCommonValid; }


            // NONE is returned once common validation passed.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE);
        }

        /// <summary>
        /// Same steps as the master carton creation check: two setup lookups, then the new-mode
        /// update, applied to the transfer-to-finish info.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMobProductionTransferToFinish(APIExtendedData apiData, LANRERIAWebMobProductionTransferToFinish info)
        {
            // Shared error string for the lookups below.
            string mErrorString = "";

            //Company Division check
            FCANCompanyDivisionSetup pCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out mErrorString);
            // Division setup failure returns before info changes.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            FCANDocumentSetupForUse pDocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out mErrorString);
            // Document setup failure returns before info changes.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }


            //Set New Mode
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out mErrorString);


            // Read by voucher type with no error out-parameter.
            LANRERIADocumentProperty mFormProperties = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);

            // NONE is returned once both setups resolved.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE);
        }

        /// <summary>
        /// Matches the master carton with transfer check through the narration step, then reads the
        /// menu properties before returning. There are no credit limit, posting or billing lookups.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMobProductionMasterCartonWeighment(APIExtendedData apiData, LANRERIAWebMobProductionMasterCartonWeighment info)
        {
            // Shared error string for the lookups below.
            string mErrorString = "";

            //Company Division check
            FCANCompanyDivisionSetup pCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out mErrorString);
            // Division setup failure returns before info changes.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            FCANDocumentSetupForUse pDocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out mErrorString);
            // Document setup failure returns before info changes.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            //For setting the conversion rate to process
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out mErrorString);

            //Set New Mode
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out mErrorString);

            // Blank ReferenceNo takes the combined voucher number.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo)) { info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber; }
            // A reference date at DBMinimumDate takes the voucher date.
            if (LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate) { info.CommonInfo.ReferenceDate = info.CommonInfo.VDate; }
            // Common validation sees the defaulted reference values.
            LANRERIAServiceRetObject pDocumentCommonValid = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            // Its failure is passed back unchanged.
            if (pDocumentCommonValid.ReturnCode != LANRERIAServiceError.NONE) { return pDocumentCommonValid; }
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                // Default narration is built only when none was supplied.
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out mErrorString)), pDocumentSetup.DefaultNarration);
            }
            if (pDocumentCommonValid.ReturnCode != LANRERIAServiceError.NONE) { return pDocumentCommonValid; }


            // Read by voucher type with no error out-parameter.
            LANRERIADocumentProperty mFormProperties = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);

            // NONE is returned once common validation passed.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE);
        }
        
        /// <summary>
        /// Full sequence, matching the box weighment check step for step, including the
        /// credit-limit copy and the posting and billing setup lookups.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMobProductionTesting(APIExtendedData apiData, LANRERIAWebMobProductionTesting info)
        {
            // Shared error string for the lookups below.
            string mErrorString = "";



            //Company Division check
            FCANCompanyDivisionSetup pCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out mErrorString);
            // Division setup failure returns before info changes.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            FCANDocumentSetupForUse pDocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out mErrorString);
            // Document setup failure returns before info changes.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            //For setting the conversion rate to process
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out mErrorString);

            //Set New Mode
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out mErrorString);

            // Blank ReferenceNo takes the combined voucher number.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo)) { info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber; }
            // A reference date at DBMinimumDate takes the voucher date.
            if (LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate) { info.CommonInfo.ReferenceDate = info.CommonInfo.VDate; }
            // JsonDataTable from this result feeds the credit-limit step.
            LANRERIAServiceRetObject pDocumentCommonValid = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            // Its failure is passed back unchanged.
            if (pDocumentCommonValid.ReturnCode != LANRERIAServiceError.NONE) { return pDocumentCommonValid; }
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                // Default narration is built only when none was supplied.
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out mErrorString)), pDocumentSetup.DefaultNarration);
            }
            if (pDocumentCommonValid.ReturnCode != LANRERIAServiceError.NONE) { return pDocumentCommonValid; }

            // Gives null when JsonDataTable does not yield a credit-limit object.
            LANRERIAGetPartyCreditLimit pPartyCreditLimitInfo = LANRERIAConvert.JsonToClass(typeof(LANRERIAGetPartyCreditLimit), pDocumentCommonValid.JsonDataTable) as LANRERIAGetPartyCreditLimit;
            // The percentage is copied only for a non-null credit-limit object.
            if (pPartyCreditLimitInfo != null) { info.CommonInfo.VoucherProcessVariables.CreditLimitExceedPercentage = pPartyCreditLimitInfo.creditLimitExceedPercentage; }

            //for posting setup check
            LANRERIAPostingGLSetup pPostingSetup = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, info.CommonInfo.VType, out mErrorString);
            // The posting GL setup must resolve for the voucher type.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            //for Billing setup check
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> pBillingSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, LANRERIAConvert.GetBillingSetupDocumentType(info.CommonInfo.VType), out mErrorString);
            // The billing setup is keyed by the derived billing document type.
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            LANRERIADocumentProperty mFormProperties = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);

            // Returns NONE with no message.
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE);
        }
        
        /// <summary>
        /// Runs the same steps as the master carton with transfer check, then two database checks
        /// on the scanned PCB. First, the serial number must not already appear in
        /// MobPrdEtAssembling. Second, the quantity issued for the PCB item to this execution order
        /// must be greater than the number of assembling rows already recorded for that order and
        /// item.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMobProductionPCBAllocation(APIExtendedData apiData, LANRERIAWebMobProductionPCBAllocation info)
        {
            string mErrorString = "";

            //Company Division check
            FCANCompanyDivisionSetup pCompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out mErrorString);
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            FCANDocumentSetupForUse pDocumentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out mErrorString);
            if (!string.IsNullOrWhiteSpace(mErrorString)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, mErrorString); }

            //For setting the conversion rate to process
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out mErrorString);

            //Set New Mode
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out mErrorString);

            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo)) { info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber; }
            if (LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate) { info.CommonInfo.ReferenceDate = info.CommonInfo.VDate; }
            LANRERIAServiceRetObject pDocumentCommonValid = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (pDocumentCommonValid.ReturnCode != LANRERIAServiceError.NONE) { return pDocumentCommonValid; }
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out mErrorString)), pDocumentSetup.DefaultNarration);
            }
            if (pDocumentCommonValid.ReturnCode != LANRERIAServiceError.NONE) { return pDocumentCommonValid; }

            // Number of assembling rows already recorded for this execution order and PCB item. It
            // stays 0 if the first query gives no usable data set.
            double mPcbSerialNoCount = 0;

            // One round trip returns two counts. AssemblyRecords counts rows anywhere whose
            // ChildPartSerialNo equals PCBAno, and OrderPCBRecords counts rows for this execution
            // order and item. A null PCBAno becomes an empty string, and single quotes are
            // doubled, so A'1 is written as A''1 inside the literal. The two ids are passed
            // through ToGuid before being placed in quotes.
            String sqlcmd = " Select isnull(Count(*),0) as AssemblyRecords, " +
                            " (Select Count(*) From MobPrdEtAssembling Where ExecutionOrderID = '" + LANRERIAConvert.ToGuid(info.ExecOrder.id) + "' And ItemID = '" + LANRERIAConvert.ToGuid(info.PCBItem.id) + "') as OrderPCBRecords " +
                            " from MobPrdEtAssembling Where ChildPartSerialNo = '" + (info.PCBAno ?? "").Replace("'", "''") + "'";

            // Runs the query against the database named in apiData. Its result is used only
            // through the data set check that follows.
            System.Data.DataSet dsData = FWDataFunctions.GetMiscData(sqlcmd, apiData.db_name, out mErrorString, true);
            // The counts are read only when the data set passes LANRERIAValidateData's check. If
            // it fails, both the duplicate test and the order count are skipped, and the count
            // stays 0.
            if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                // Read from the first row. The query is an aggregate without GROUP BY, so it
                // returns a single row.
                mPcbSerialNoCount = LANRERIAConvert.ToInt32(dsData.Tables[0].Rows[0]["OrderPCBRecords"]);
                // Any existing row with this serial number rejects the scan, whatever order or
                // item it belongs to. For example, a PCBAno already assembled under another
                // execution order still gives this error.
                if (LANRERIAConvert.ToInt32(dsData.Tables[0].Rows[0]["AssemblyRecords"]) > 0)
                {
                    return new LANRERIAServiceRetObject( LANRERIAServiceError.SERVICE_ERROR, "PCB No Already Exists in Database");
                }
            }
            // Total stock quantity issued to this execution order for the PCB item. It stays 0 if
            // the issue query gives no usable data set.
            double mPCBWIPQty = 0;

            // Sums detail StockQty over issue documents whose Vtype equals the integer value of
            // mMachineJobWorkPCBIssue, which GetHashCode on an int returns unchanged, and whose
            // IssueToID is the execution order, restricted to detail rows for the PCB item.
            sqlcmd = " Select Sum(IssDet.StockQty) as PCB_WIPQty "
                                + " From EtMaterialReceiptIssue Iss "
                                + " LEFT OUTER JOIN EtMaterialReceiptIssueDetail IssDet ON IssDet.VID = Iss.ID   "
                                + " Where Iss.Vtype = " + ((int)LANRERIAMenuMaster.mMachineJobWorkPCBIssue).GetHashCode()
                                + " And Iss.IssueToID = '" + LANRERIAConvert.ToGuid(info.ExecOrder.id) + "' And IssDet.ItemID = '" + LANRERIAConvert.ToGuid(info.PCBItem.id) + "' "; 

            // Reuses dsData and mErrorString for the second query.
            dsData = FWDataFunctions.GetMiscData(sqlcmd, apiData.db_name, out mErrorString, true);
            if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                // The summed quantity is converted to double for comparison with the count.
                mPCBWIPQty = LANRERIAConvert.ToDouble(dsData.Tables[0].Rows[0]["PCB_WIPQty"]);
            }

            // The comparison is strict. With 10 issued and 9 already assembled, 10 <= 9 is false,
            // so the scan passes as the tenth. With 10 issued and 10 assembled, it is rejected. If
            // the issue data set is unusable, mPCBWIPQty stays 0, and since a count is never
            // negative the scan is rejected.
            if (mPCBWIPQty <= mPcbSerialNoCount)
            {
                // Returned without reading the menu properties.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.SERVICE_ERROR, "PCB Scanning can not be greter than RM Issued to WIP");
            }                
            else
            {

                // Reached only when the issued quantity exceeds the recorded count and the
                // serial-number test did not reject the scan.
                LANRERIADocumentProperty mFormProperties = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);

                // NONE is returned once every PCB check passed.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NONE);
            }
        }



    }
}
