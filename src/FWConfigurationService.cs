/*
 * Exposes the configuration endpoints of IFWConfigurationInterface: company, division, billing,
 * default GL, payroll, income tax, HR payroll GL, custom menu, UI control validation, narration
 * and list view settings. Nearly every method first resolves the caller's APIExtendedData context
 * and stops if it is unavailable. It then either delegates to FWConfigurationFunction or builds
 * its own batch of SetDataInfo query steps for LANRERIAWebDataUtility.SetData. Read results are
 * serialized with LANRERIAConvert.ClassToJson into JsonDataTable, and every outcome, including
 * errors and caught exceptions, is returned as a LANRERIAServiceRetObject. No state is kept
 * between calls, so each request stands alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FWConfigurationService : IFWConfigurationInterface
    {
        /// <summary>
        /// Returns the company information for ID by passing the request context and the identifier
        /// to FWConfigurationFunction.Display_CompanyInfo.
        /// </summary>
        public LANRERIAServiceRetObject Display_CompanyInfo(string ID)
        {
            // This placeholder Error result is handed to GetExtendedData. When no context can be
            // built, this same object is returned, holding whatever GetExtendedData set on it or
            // else the generic "Error" message. Most methods below repeat this pattern.
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
            }
            // ID is forwarded without a null or blank check in this method, and the delegate's
            // result is passed straight through ReturnWithQuery.
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.Display_CompanyInfo(extendedData, ID));
        }

        /// <summary>
        /// Has the same shape as Display_CompanyInfo and differs only in calling
        /// FWConfigurationFunction.GetCompanyInfo with CompanyID.
        /// </summary>
        public LANRERIAServiceRetObject GetCompanyInfo(string CompanyID)
        {
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
            }
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.GetCompanyInfo(extendedData, CompanyID));
        }

        /// <summary>
        /// Resolves no request context and checks nothing before saving; companyInfo and new_mode
        /// go to FWConfigurationFunction unchanged.
        /// </summary>
        public LANRERIAServiceRetObject Save_CompanyInfo(FCANCompanyMasterInfo companyInfo, bool new_mode)
        {
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.Save_CompanyInfo(companyInfo, new_mode));
        }

        /// <summary>
        /// Loads the division setup object and returns it as JSON.
        /// </summary>
        public LANRERIAServiceRetObject Display_CompanyDivisionSetup()
        {
            string failureReason = "";
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
            }
            // failureReason is tested before obj. A reason reported by the loader therefore wins
            // over the fixed "API: Display_CompanyDivisionSetup " message, which is used only when
            // the loader returns null without giving a reason.
            FCANCompanyDivisionSetup obj = FWConfigurationFunction.Display_CompanyDivisionSetup(extendedData, out failureReason);
            if (!string.IsNullOrWhiteSpace(failureReason))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, failureReason));
            }
            if (obj == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: Display_CompanyDivisionSetup "));
            }
            // On success the setup is serialized onto the placeholder object, and that object is
            // returned through ReturnOK instead of ReturnWithQuery.
            lanreRiaServiceRetObject.JsonDataTable = LANRERIAConvert.ClassToJson(obj);
            return LANRERIAWebGenericFunction.ReturnOK(lanreRiaServiceRetObject);
        }

        /// <summary>
        /// A pass-through save with no context lookup or null check in this method.
        /// </summary>
        public LANRERIAServiceRetObject Save_CompanyDivisionSetup(FCANCompanyDivisionSetup companyDivisionSetup)
        {
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.Save_CompanyDivisionSetup(companyDivisionSetup));
        }

        /// <summary>
        /// Loads the billing setup rows for one document type and returns them as a flat JSON list.
        /// </summary>
        public LANRERIAServiceRetObject Display_BillingSetup(LANRERIABillSetupDocumentType DocumentType)
        {
            string failureReason = "";
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
            }
            // The loader returns rows keyed by LANRERIAMiscCharges. Only the values reach the
            // client, so the keys are not serialized.
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dictionary = FWConfigurationFunction.Display_BillingSetup(extendedData, DocumentType, out failureReason);
            if (!string.IsNullOrWhiteSpace(failureReason))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, failureReason));
            }
            if (dictionary == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: Display_BillingSetup "));
            }
            // The rows are copied in the dictionary's enumeration order, which Dictionary does not
            // guarantee. A client must not rely on the list position of a charge.
            List<FCANBillingSetupRow> list = new List<FCANBillingSetupRow>();
            foreach (LANRERIAMiscCharges key in dictionary.Keys)
            {
                list.Add(dictionary[key]);
            }
            lanreRiaServiceRetObject.JsonDataTable = LANRERIAConvert.ClassToJson(list);
            return LANRERIAWebGenericFunction.ReturnOK(lanreRiaServiceRetObject);
        }

        /// <summary>
        /// A pass-through save. DocumentType and setup go unchanged to
        /// FWConfigurationFunction.Save_BillingSetup.
        /// </summary>
        public LANRERIAServiceRetObject Save_BillingSetup(LANRERIABillSetupDocumentType DocumentType, List<FCANBillingSetupRow> setup)
        {
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.Save_BillingSetup(DocumentType, setup));
        }

        /// <summary>
        /// Saves or updates the default GL setup rows in one call.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_DefaultGLSetup(List<LANRERIAWebDefaultGLSetupInfo> info_list)
        {
            // A null list is rejected as InvalidInput before any context lookup. An empty list is
            // not rejected and is passed on.
            if (info_list == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            }
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
            }
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_DefaultGLSetup(extendedData, info_list));
        }

        /// <summary>
        /// Reads the default GL setup in the layout chosen by the division setup's
        /// Taxation.DefaultGLDivisionWise flag.
        /// </summary>
        public LANRERIAServiceRetObject Display_DefaultGLSetup()
        {
            string failureReason = string.Empty;
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            // The try block covers the context lookup, both loads and the Taxation property read.
            // Any exception is returned as an Error result carrying ex.Message instead of escaping
            // the service.
            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
                }
                // The division setup is loaded first because its Taxation.DefaultGLDivisionWise
                // value is a required argument of Display_DefaultGLSetup.
                FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(extendedData, out failureReason);
                if (!string.IsNullOrWhiteSpace(failureReason))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, failureReason));
                }
                return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.Display_DefaultGLSetup(extendedData, companyDivisionSetup.Taxation.DefaultGLDivisionWise));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Loads the company payroll setup. It follows the same reason-then-null-then-JSON sequence
        /// as Display_CompanyDivisionSetup.
        /// </summary>
        public LANRERIAServiceRetObject Display_CompanyPayrollSetup()
        {
            string failureReason = "";
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
            }
            FCANCompanyPayrollSetup obj = FWConfigurationFunction.Display_CompanyPayrollSetup(extendedData, out failureReason);
            if (!string.IsNullOrWhiteSpace(failureReason))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, failureReason));
            }
            if (obj == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: Display_CompanyPayrollSetup "));
            }
            lanreRiaServiceRetObject.JsonDataTable = LANRERIAConvert.ClassToJson(obj);
            return LANRERIAWebGenericFunction.ReturnOK(lanreRiaServiceRetObject);
        }

        /// <summary>
        /// A pass-through save of the payroll setup with no context lookup in this method.
        /// </summary>
        public LANRERIAServiceRetObject Save_CompanyPayrollSetup(FCANCompanyPayrollSetup CompanyPayrollSetup)
        {
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.Save_CompanyPayrollSetup(CompanyPayrollSetup));
        }

        /// <summary>
        /// A pass-through save of the report print setting with no null check in this method.
        /// </summary>
        public LANRERIAServiceRetObject SaveReportPrintSetting(LANRERIAReportPrintSetting info)
        {
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveReportPrintSetting(info));
        }

        /// <summary>
        /// Loads the payroll income-tax setup for one year. year is forwarded without range
        /// checking here.
        /// </summary>
        public LANRERIAServiceRetObject Display_PayrollITSetup(int year)
        {
            string failureReason = "";
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
            }
            // As in the other loaders, a non-blank failureReason takes precedence, and a null
            // result without a reason gets the fixed "API: Display_PayrollITSetup " message.
            FCANPayrollITSetup obj = FWConfigurationFunction.Display_PayrollITSetup(extendedData, year, out failureReason);
            if (!string.IsNullOrWhiteSpace(failureReason))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, failureReason));
            }
            if (obj == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "API: Display_PayrollITSetup "));
            }
            lanreRiaServiceRetObject.JsonDataTable = LANRERIAConvert.ClassToJson(obj);
            return LANRERIAWebGenericFunction.ReturnOK(lanreRiaServiceRetObject);
        }

        /// <summary>
        /// A pass-through save of the income-tax setup for year.
        /// </summary>
        public LANRERIAServiceRetObject Save_PayrollITSetup(int year, FCANPayrollITSetup PayrollITSetup)
        {
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.Save_PayrollITSetup(year, PayrollITSetup));
        }

        /// <summary>
        /// Returns the HR payroll GL mapping rows as JSON, inside a try block that turns exceptions
        /// into Error results.
        /// </summary>
        public LANRERIAServiceRetObject Display_HRPayrollGLSetup()
        {
            string failureReason = string.Empty;
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
                }
                // Only failureReason is checked. There is no null test on list, so whatever the
                // loader returns, including null, is serialized and returned with an OK result.
                List<LANRERIAWebHRPayrollGLSetupInfo> list = FWConfigurationFunction.Display_HRPayrollGLSetup(extendedData, out failureReason);
                if (!string.IsNullOrWhiteSpace(failureReason))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, failureReason));
                }
                lanreRiaServiceRetObject.JsonDataTable = LANRERIAConvert.ClassToJson(list);
                return LANRERIAWebGenericFunction.ReturnOK(lanreRiaServiceRetObject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Saves HR payroll GL rows after the same null check and context lookup as
        /// SaveUpdate_DefaultGLSetup.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_HRPayrollGLSetup(List<LANRERIAWebHRPayrollGLSetupInfo> info_list)
        {
            if (info_list == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            }
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
            }
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_HRPayrollGLSetup(extendedData, info_list));
        }

        /// <summary>
        /// Replaces the current user's custom menu with lstMenu by queuing one delete step and one
        /// save step per entry, then running them in a single SetData call.
        /// </summary>
        public LANRERIAServiceRetObject SaveCustomMenu(List<LANRERIAMenuMaster> lstMenu)
        {
            if (lstMenu == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: lstMenu"));
            }
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
            }
            // The steps are collected first and executed only at the end. An exception while the
            // list is being built therefore runs no query at all.
            List<SetDataInfo> list = new List<SetDataInfo>();
            try
            {
                // The delete step is keyed by extendedData.user_id and is queued ahead of every
                // save. Reordering it would place it after the saves, so it would run after the
                // new rows are written.
                list.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteUserObject, new QueryParamML(ParamTypeML.Guid, extendedData.user_id)));
                foreach (LANRERIAMenuMaster lstMenuObjType in lstMenu)
                {
                    // Each entry gives an integer parameter from GetHashCode and a string
                    // parameter from ToString. For an enum, GetHashCode yields the underlying
                    // integer, so for an enum entry the numeric code and the name are both stored.
                    // The fourth parameter is always 0.
                    list.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveUserObject, new QueryParamML(ParamTypeML.Integer, lstMenuObjType.GetHashCode()), new QueryParamML(ParamTypeML.String, lstMenuObjType.ToString()), new QueryParamML(ParamTypeML.Guid, extendedData.user_id), new QueryParamML(ParamTypeML.Integer, 0)));
                }
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extendedData, list));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Builds the ordered list of control names offered for validation on one document type.
        /// The list depends on company, division and document settings.
        /// </summary>
        public LANRERIAServiceRetObject GetControlList_UIControlValidation(LANRERIAMenuMaster ObjectType)
        {
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
            }
            string rFailureReason = "";
            // One failure-reason variable is reused by all three lookups. Each check must
            // therefore follow its own call, before the next lookup overwrites the value.
            FCANCompanyDivisionSetup companyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(extendedData, out rFailureReason);
            if (!string.IsNullOrWhiteSpace(rFailureReason))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, rFailureReason));
            }
            FCANCompanyInfo companyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(extendedData, out rFailureReason);
            if (!string.IsNullOrWhiteSpace(rFailureReason))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, rFailureReason));
            }
            // The document setup result is read only for UseDocumentClassification further down.
            FCANDocumentSetupForUse documentSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(extendedData, ObjectType, out rFailureReason);
            List<LANRERIAControlNames> list = new List<LANRERIAControlNames>();
            // Conditional controls are inserted at fixed positions among the always-present ones,
            // and the list order is the order serialized to the client.
            if (companyInfo.DivisionApplicable)
            {
                list.Add(LANRERIAControlNames.CC);
            }
            list.Add(LANRERIAControlNames.Date);
            if (companyDivisionSetup.Inventory.UseWarehouse == LANRERIAYesNo.Y)
            {
                list.Add(LANRERIAControlNames.CH);
            }
            // ShippingPoint needs both DivisionApplicable and a Purchase, Sales or
            // SalesProformaInvoice document. It can therefore never appear together with
            // CostCenter or Warehouse, which need Receipt, Payment or Journal.
            if (companyInfo.DivisionApplicable && (ObjectType == LANRERIAMenuMaster.Purchase || ObjectType == LANRERIAMenuMaster.Sales || ObjectType == LANRERIAMenuMaster.SalesProformaInvoice))
            {
                list.Add(LANRERIAControlNames.ShippingPoint);
            }
            if (ObjectType == LANRERIAMenuMaster.Receipt || ObjectType == LANRERIAMenuMaster.Payment || ObjectType == LANRERIAMenuMaster.Journal)
            {
                list.Add(LANRERIAControlNames.CostCenter);
            }
            // Warehouse needs both a Receipt, Payment or Journal document and UseWarehouse Y. For
            // example, a Receipt with DivisionApplicable true and UseWarehouse Y begins CC, Date,
            // CH, CostCenter, Warehouse, then Dealer.
            if ((ObjectType == LANRERIAMenuMaster.Receipt || ObjectType == LANRERIAMenuMaster.Payment || ObjectType == LANRERIAMenuMaster.Journal) && companyDivisionSetup.Inventory.UseWarehouse == LANRERIAYesNo.Y)
            {
                list.Add(LANRERIAControlNames.Warehouse);
            }
            // From here on, 33 controls are added in every case; with Date that makes 34 always
            // present. At most seven conditional ones (CC, CH, CostCenter, Warehouse,
            // Classification, Currency, ER) can be added, for 41 in all.
            list.Add(LANRERIAControlNames.Dealer);
            list.Add(LANRERIAControlNames.SalesMan);
            list.Add(LANRERIAControlNames.PartyGroupName);
            list.Add(LANRERIAControlNames.REqBy);
            list.Add(LANRERIAControlNames.POA);
            if (documentSetup.UseDocumentClassification == LANRERIAYesNo.Y)
            {
                list.Add(LANRERIAControlNames.Classification);
            }
            // Currency and ER are added or omitted together and depend only on the
            // MultipleCurrency setting.
            if (companyDivisionSetup.General.MultipleCurrency == LANRERIAYesNo.Y)
            {
                list.Add(LANRERIAControlNames.Currency);
                list.Add(LANRERIAControlNames.ER);
            }
            list.Add(LANRERIAControlNames.VisitDate);
            list.Add(LANRERIAControlNames.PaymentMode);
            list.Add(LANRERIAControlNames.EMINo);
            list.Add(LANRERIAControlNames.DueDate);
            list.Add(LANRERIAControlNames.NameAsApplyInChequeVoucher);
            list.Add(LANRERIAControlNames.ChequeNo);
            list.Add(LANRERIAControlNames.ChequeDate);
            list.Add(LANRERIAControlNames.BankName);
            list.Add(LANRERIAControlNames.BankBranch);
            list.Add(LANRERIAControlNames.BankAccountNo);
            list.Add(LANRERIAControlNames.POAddress1);
            list.Add(LANRERIAControlNames.POAddress2);
            list.Add(LANRERIAControlNames.POAddress3);
            list.Add(LANRERIAControlNames.POCity);
            list.Add(LANRERIAControlNames.POCountry);
            list.Add(LANRERIAControlNames.POPhone);
            list.Add(LANRERIAControlNames.POFax);
            list.Add(LANRERIAControlNames.PoState);
            list.Add(LANRERIAControlNames.POPinCode);
            list.Add(LANRERIAControlNames.POEmail);
            list.Add(LANRERIAControlNames.POContactPerson);
            list.Add(LANRERIAControlNames.ReferenceNo);
            list.Add(LANRERIAControlNames.ReferenceDate);
            list.Add(LANRERIAControlNames.DeliveryTerms);
            list.Add(LANRERIAControlNames.PaymentTerms);
            list.Add(LANRERIAControlNames.TransportMode);
            list.Add(LANRERIAControlNames.VehicleNo);
            list.Add(LANRERIAControlNames.Remarks);
            // The success code and an empty message are set by hand, and the result goes through
            // ReturnWithQuery instead of ReturnOK.
            lanreRiaServiceRetObject.JsonDataTable = LANRERIAConvert.ClassToJson(list);
            lanreRiaServiceRetObject.ReturnCode = LANRERIAServiceError.OK;
            lanreRiaServiceRetObject.Message = "";
            return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
        }

        /// <summary>
        /// Replaces all UI control validation rules for ObjectType in the caller's division. Each
        /// incoming control is expanded into one stored row per property that applies.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_UIControlValidation(LANRERIAMenuMaster ObjectType, List<FCAUIControlValidationInfo> ValidationDetail)
        {
            if (ValidationDetail == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ValidationDetail"));
            }
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
            }
            List<SetDataInfo> list = new List<SetDataInfo>();
            try
            {
                // The delete is keyed by the object type's hash code and the division id, and is
                // queued before all saves so the new rows replace the old set.
                list.Add(new SetDataInfo(DatabaseType.MasterDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteUIControlValidation, new QueryParamML(ParamTypeML.Integer, ObjectType.GetHashCode()), new QueryParamML(ParamTypeML.Guid, extendedData.division_id)));
                foreach (FCAUIControlValidationInfo item in ValidationDetail)
                {
                    // AllowBlank and TabIndex rows are always written for each item, as 1 or 0.
                    // TabIndex takes its value from item.TabStop.
                    List<FCAUIControlValidationObject> list2 = new List<FCAUIControlValidationObject>();
                    list2.Add(new FCAUIControlValidationObject(ControlPropertyType.AllowBlank, item.AllowBlank ? 1 : 0, LANRERIAConvert.DBMinimumDate));
                    list2.Add(new FCAUIControlValidationObject(ControlPropertyType.TabIndex, item.TabStop ? 1 : 0, LANRERIAConvert.DBMinimumDate));
                    // Only the Hide and Show actions are stored. Any other action value produces
                    // no ControlAction row.
                    if (item.action == ControlAction.Hide || item.action == ControlAction.Show)
                    {
                        list2.Add(new FCAUIControlValidationObject(ControlPropertyType.ControlAction, item.action.GetHashCode(), LANRERIAConvert.DBMinimumDate));
                    }
                    // Date controls store only date bounds and other controls store only numeric
                    // bounds. A control's MinValue is ignored when it is a date control, and the
                    // reverse also holds.
                    if (LANRERIAConvert.GetControlType(item.ControlName) == LANRERIAControlType.Date)
                    {
                        // A date bound is stored only when its parsed value differs from
                        // DBMinimumDate. A bound that parses to that minimum is treated as unset.
                        if (LANRERIAConvert.ToDateTimeFromString(item.MinDate) != LANRERIAConvert.DBMinimumDate)
                        {
                            list2.Add(new FCAUIControlValidationObject(ControlPropertyType.MinDate, 0.0, LANRERIAConvert.ToDateTimeFromString(item.MinDate)));
                        }
                        if (LANRERIAConvert.ToDateTimeFromString(item.MaxDate) != LANRERIAConvert.DBMinimumDate)
                        {
                            list2.Add(new FCAUIControlValidationObject(ControlPropertyType.MaxDate, 0.0, LANRERIAConvert.ToDateTimeFromString(item.MaxDate)));
                        }
                    }
                    else
                    {
                        // Numeric bounds are stored only when greater than zero, so a bound of
                        // zero or below is never saved. For example, MinValue 0 and MaxValue 100
                        // yield only a MaxValue row.
                        if (item.MinValue > 0.0)
                        {
                            list2.Add(new FCAUIControlValidationObject(ControlPropertyType.MinValue, item.MinValue, LANRERIAConvert.DBMinimumDate));
                        }
                        if (item.MaxValue > 0.0)
                        {
                            list2.Add(new FCAUIControlValidationObject(ControlPropertyType.MaxValue, item.MaxValue, LANRERIAConvert.DBMinimumDate));
                        }
                    }
                    // Each property row gets a fresh Guid. The row also carries the object type
                    // code, control name, property code, value, the date in two parameters,
                    // division id, property name and two empty strings. A Hide date control with
                    // AllowBlank true, TabStop false and only MinDate set produces four rows.
                    foreach (FCAUIControlValidationObject item2 in list2)
                    {
                        list.Add(new SetDataInfo(DatabaseType.MasterDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveUIControlValidation, new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()), new QueryParamML(ParamTypeML.Integer, ObjectType.GetHashCode()), new QueryParamML(ParamTypeML.String, item.ControlName.ToString()), new QueryParamML(ParamTypeML.Integer, item2.PropertyType.GetHashCode()), new QueryParamML(ParamTypeML.String, item2.Value), new QueryParamML(ParamTypeML.DateTime, item2.Date), new QueryParamML(ParamTypeML.DateTime, item2.Date), new QueryParamML(ParamTypeML.Guid, extendedData.division_id), new QueryParamML(ParamTypeML.String, item2.PropertyType.ToString()), new QueryParamML(ParamTypeML.String, ""), new QueryParamML(ParamTypeML.String, "")));
                    }
                }
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extendedData, list));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Returns the stored validation rules for ObjectType as JSON, with exceptions turned into
        /// Error results.
        /// </summary>
        public LANRERIAServiceRetObject Display_UIControlValidation(LANRERIAMenuMaster ObjectType)
        {
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
                }
                string failureReason = "";
                List<FCAUIControlValidationInfo> list = FWConfigurationFunction.Display_UIControlValidation(extendedData, ObjectType, out failureReason);
                if (!string.IsNullOrWhiteSpace(failureReason))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, failureReason));
                }
                // A missing or empty rule set is not an error. It returns OK with an empty message
                // and no JsonDataTable, so clients must handle an absent payload.
                if (list == null || list.Count <= 0)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
                }
                lanreRiaServiceRetObject.JsonDataTable = LANRERIAConvert.ClassToJson(list);
                return LANRERIAWebGenericFunction.ReturnOK(lanreRiaServiceRetObject);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Stores the narration text for voucher type VType in the caller's division.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_NarrationConfiguration(LANRERIAMenuMaster VType, string Narration)
        {
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
            {
                // This method resolves its context through GetExtendedDataCVSS instead of
                // GetExtendedData, and uses the result for both the write and the cache clear.
                APIExtendedData extendedDataCVSS = APIExtendedData.GetExtendedDataCVSS(lanreRiaServiceRetObject);
                if (extendedDataCVSS == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
                }
                // The object type code and the Narration control type code both come from
                // GetHashCode, and the result is already wrapped by ReturnWithQuery.
                lanreRiaServiceRetObject = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extendedDataCVSS, new SetDataInfo(DatabaseType.MasterDatabase, FCADBQueries.LANRERIASetQuerySubType.UpdateNarrationConfig, new QueryParamML(ParamTypeML.Integer, VType.GetHashCode()), new QueryParamML(ParamTypeML.Integer, LANRERIADocumentControlType.Narration.GetHashCode()), new QueryParamML(ParamTypeML.String, Narration), new QueryParamML(ParamTypeML.Guid, extendedDataCVSS.division_id))));
                // ClearDocumentSetup runs only after a successful write. When the write fails, the
                // stored document setup for VType is left as it was, and the failure result is
                // returned unchanged.
                if (lanreRiaServiceRetObject.ReturnCode == LANRERIAServiceError.OK)
                {
                    LANRERIAWebServiceStaticData.ClearDocumentSetup(extendedDataCVSS, VType);
                    return lanreRiaServiceRetObject;
                }
                return lanreRiaServiceRetObject;
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
            }
        }

        /// <summary>
        /// Saves one list view configuration. A null info is rejected as InvalidInput before the
        /// context lookup.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ListViewConfiguration(LANRERIAWebListViewConfigurationInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            }
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
            }
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_ListViewConfiguration(extendedData, info));
        }

        /// <summary>
        /// Returns the list view configuration for listViewType, always with LANRERIAListType.List
        /// and LANRERIAMenuMaster.None.
        /// </summary>
        public LANRERIAServiceRetObject GetListviewConfiguration(LANRERIAMasterListType listViewType)
        {
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
            }
            // UsedAtServiceSide is false here. This is the only difference from
            // DisplayListviewConfiguration, which passes true.
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.GetListViewConfiguration(extendedData, LANRERIAListType.List, listViewType, LANRERIAMenuMaster.None, UsedAtServiceSide: false));
        }

        /// <summary>
        /// Uses the same lookup as GetListviewConfiguration but sets UsedAtServiceSide to true.
        /// </summary>
        public LANRERIAServiceRetObject DisplayListviewConfiguration(LANRERIAMasterListType listViewType)
        {
            LANRERIAServiceRetObject lanreRiaServiceRetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(lanreRiaServiceRetObject);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(lanreRiaServiceRetObject);
            }
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.GetListViewConfiguration(extendedData, LANRERIAListType.List, listViewType, LANRERIAMenuMaster.None, UsedAtServiceSide: true));
        }
    }
}
