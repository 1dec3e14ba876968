/*
 * Service operations cover password rules, password changes by one-time code or by old password,
 * per-document setup options, menu item properties, report launcher lists and document and master
 * numbering. Most operations follow one pattern: start with an UnexpectedError "Error" return
 * object, get per-request data from APIExtendedData.GetExtendedData and stop if it is null, call a
 * data or helper class, check the out ErrorString, then put the result as JSON into JsonDataTable
 * and pass it to ReturnOK. Failures are wrapped by FWUtilityFunction.ReturnWithQuery. The
 * code-based change needs GenerateOTPForChangePassword to run first, because the code is kept in
 * LANRERIAWebServiceStaticData under the user name until ChangePassword matches and clears it.
 * Passwords are stored and compared in the form produced by LANRERIAConvert.EncryptString.
 */
using static SyreZa.FCADBQueries;
using LANRERIAIntUtility;
using static SyreZa.LANRERIAWebDataUtility;
using static SyreZa.LANRERIAWebServerConfiguration;
using Integration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

namespace SyreZa
{
    public partial class FWConfigurationService : IFWConfigurationInterface
    {
        /// <summary>
        /// Reads the company's password rules from the config master and returns them as a
        /// LANRERIAWebPasswordAdministrationInfo JSON object. The rules live in one configValue
        /// string, and each rule's position in that string is set by a LANRERIACompanyPasswordInfo
        /// value.
        /// </summary>
        public LANRERIAServiceRetObject Display_PasswordAdministration()
        {
            string ErrorString = string.Empty;
            // Callers get this placeholder error object unless the success path fills
            // JsonDataTable and hands it to ReturnOK. Every failure path returns a new object
            // instead.
            LANRERIAServiceRetObject ret_object = new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Error");
            try
            {
                // The filter is added as raw text to the SelectConfigMaster query. GetHashCode on
                // an int-based enum gives its numeric value, so a PasswordAdministration value of
                // 3 would produce the clause " And configType = 3".
                DataSet data = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectConfigMaster, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { " And configType = " + LANRERIACompanyConfigType.PasswordAdministration.GetHashCode()}, false, out ErrorString, true);
                if (!String.IsNullOrWhiteSpace(ErrorString))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ErrorString));
                }
                // Both a missing data set and an empty one end here with "Data Not Exist", before
                // any row is indexed.
                if (LANRERIAValidateData.IsNotValidDataSet(data))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Data Not Exist"));
                }
                LANRERIAWebPasswordAdministrationInfo info = new LANRERIAWebPasswordAdministrationInfo();
                // Only the first matching row is read, so any further rows with the same
                // configType are ignored.
                DataRow dr = data.Tables[0].Rows[0];
                // The fields are split on '|'. For example, "8|1|1|2|5" gives five entries, and
                // each rule below takes the entry at its enum index. If the string has fewer
                // fields than the highest index, the indexer throws, and the catch below returns
                // the exception message as UnexpectedError.
                string[] VAlues = LANRERIAIntUtility.LANRERIAConvert.ToString(dr["configValue"]).Split('|');
                info.MinimumLength = LANRERIAIntUtility.LANRERIAConvert.ToInt32(VAlues[LANRERIACompanyPasswordInfo.MinimumPasswordLength.GetHashCode()]);
                info.MinimumUcaseChar = LANRERIAIntUtility.LANRERIAConvert.ToInt32(VAlues[LANRERIACompanyPasswordInfo.MinimumUcaseChar.GetHashCode()]);
                info.MinimumLcaseChar = LANRERIAIntUtility.LANRERIAConvert.ToInt32(VAlues[LANRERIACompanyPasswordInfo.MinimumLcaseChar.GetHashCode()]);
                info.MinimumNoOfDigits = LANRERIAIntUtility.LANRERIAConvert.ToInt32(VAlues[LANRERIACompanyPasswordInfo.MinimumNoOfDigits.GetHashCode()]);
                info.MaxLoginAttempts = LANRERIAIntUtility.LANRERIAConvert.ToInt32(VAlues[LANRERIACompanyPasswordInfo.MaxLoginAttempts.GetHashCode()]);
                // The assembled rules are serialized whole, so the client receives all five values
                // together or none of them.
                ret_object.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(ret_object);
            }
            catch (Exception ex)
            {
                // Every failure inside the try, including conversion and index errors, returns
                // only the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ex.Message));
            }
        }

        /// <summary>
        /// Sends a password-change code to the user's phone and email, and stores it server-side
        /// under UserName so ChangePassword can check it. The code itself is never returned to the
        /// caller.
        /// </summary>
        public LANRERIAServiceRetObject GenerateOTPForChangePassword(string UserName)
        {
            if (string.IsNullOrWhiteSpace(UserName))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: UserID"));
            }
            string ErrorString = string.Empty;
            // This lookup runs outside the try block, so an exception thrown here is not turned
            // into a return object by this method. Only the ErrorString and empty-result checks
            // apply to it.
            DataSet dataSet = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectPhoneForUser, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { UserName }, false, out ErrorString, true);
            if (!String.IsNullOrWhiteSpace(ErrorString))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ErrorString));
            }
            // No row for the name means the user is unknown, which is reported as InvalidInput and
            // not as an unexpected error.
            if (LANRERIAValidateData.IsNotValidDataSet(dataSet))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: Invalid UserID"));
            }

            string Phone = LANRERIAIntUtility.LANRERIAConvert.ToString(dataSet.Tables[0].Rows[0]["Phone"]);
            string EmailID = LANRERIAIntUtility.LANRERIAConvert.ToString(dataSet.Tables[0].Rows[0]["EmailID"]);
            // A phone number is required, but EmailID may be empty and is passed on as it is.
            if (string.IsNullOrWhiteSpace(Phone))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Phone No. not define for the user"));
            }
            try
            {
                LANRERIAServiceRetObject ret_object = new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Error");
                // SendOTP reports failure through ErrorString and returns the generated code. When
                // an error is reported, the method returns before storing anything, so this call
                // leaves the stored state untouched.
                string otp = LANRERIAWebEmailUtility.SendOTP(Phone, null, EmailID, UserName, FCAOTPType.ChangePasswordOTP, out ErrorString);
                if (!String.IsNullOrWhiteSpace(ErrorString))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ErrorString));
                }
                //set otp in static class
                LANRERIAWebServiceStaticData.SetChangePasswordOTP(UserName, otp);
                // JsonDataTable is left empty on success, so the only way the code reaches the
                // user is through SendOTP.
                ret_object.JsonDataTable = string.Empty;
                return LANRERIAWebGenericFunction.ReturnOK(ret_object);
            }
            catch (System.Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ex.Message));
            }
        }

        /// <summary>
        /// Runs the UpdateApplicationObjects write with UserID sent as an Int parameter and an
        /// empty string as the second parameter. ChangePassword uses the same query subtype with a
        /// Guid ID and an encrypted password. No policy check, code check or user lookup happens
        /// here.
        /// </summary>
        public LANRERIAServiceRetObject ResetPassword(string UserID)
        {
            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(null, new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.UpdateApplicationObjects, new QueryParamML[] {
                new QueryParamML(ParamTypeML.Int, UserID), new QueryParamML(ParamTypeML.String, "")  })));
        }

        /// <summary>
        /// Sets a new password after the user proves identity with the code from
        /// GenerateOTPForChangePassword. The order is: required inputs, then the password policy,
        /// then the user lookup, then the code match, then clearing the code, then the update. Each
        /// step can end the call with its own error.
        /// </summary>
        public LANRERIAServiceRetObject ChangePassword(string UserName, string NewPassword, string OTP)
        {
            if (string.IsNullOrWhiteSpace(UserName))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: UserID"));
            }
            if (string.IsNullOrWhiteSpace(NewPassword))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: NewPassword"));
            }
            string ErrorString = string.Empty;
            // The policy check runs before any database access, and its return object is passed
            // back unchanged when its code is not NoError.
            LANRERIAServiceRetObject NewPasswordValidationObject = FWConfigurationFunction.VerifyPasswordAsPerPolicy(NewPassword);
            if (NewPasswordValidationObject.ReturnCode != LANRERIAServiceError.NoError)
            {
                return FWUtilityFunction.ReturnWithQuery(NewPasswordValidationObject);
            }
            // Backslashes are doubled and single quotes are doubled before the name goes into the
            // query text. For example, O'Brien becomes O''Brien and a\b becomes a\\b.
            string SafeUserName = UserName.Replace("\\", "\\\\").Replace("'", "''");
            // Only the user's ID is fetched. The first row's ID is used later as the key for the
            // update.
            DataSet dataSet = FWDataFunctions.GetMiscData("Select ID From UserMaster Where UserName = '" + SafeUserName + "'", LANRERIAWebServerConfiguration.GetCompanyDBName(null), out ErrorString, true);
            if (!String.IsNullOrWhiteSpace(ErrorString))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ErrorString));
            }
            // An unknown user is rejected here, before the code check, so a bad name gets "UserID
            // not found" and never "OTP not Correct".
            if (LANRERIAValidateData.IsNotValidDataSet(dataSet))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "UserID not found in database"));
            }
            // A blank OTP is always rejected, even if the stored value is blank too. Otherwise the
            // code must equal exactly what was stored under this same UserName string.
            if (string.IsNullOrWhiteSpace(OTP) || OTP != LANRERIAWebServiceStaticData.GetChangePasswordOTP(UserName))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.CannotChangePasswordError, "OTP not Correct"));
            }
            // The code is cleared before the update runs, so a single code allows only one
            // attempt. If the update then fails, the user must request a new code.
            LANRERIAWebServiceStaticData.ClearChangePasswordOTP(UserName);
            // The ID column is converted to a Guid and the password goes through EncryptString,
            // which matches the form that ChangePasswordByOldPassword compares against.
            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(null, new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.UpdateApplicationObjects, new QueryParamML[] {
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(dataSet.Tables[0].Rows[0]["ID"])), new QueryParamML(ParamTypeML.String, LANRERIAConvert.EncryptString(NewPassword))  })));
        }

        /// <summary>
        /// Sets a new password after checking the current one, without any code. The same input and
        /// policy checks as ChangePassword run first, then the user row is loaded for both the
        /// check and the update.
        /// </summary>
        public LANRERIAServiceRetObject ChangePasswordByOldPassword(string UserName, string NewPassword, string OldPassword)
        {
            if (string.IsNullOrWhiteSpace(UserName))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: UserID"));
            }
            if (string.IsNullOrWhiteSpace(NewPassword))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: NewPassword"));
            }

            LANRERIAServiceRetObject NewPasswordValidationObject = FWConfigurationFunction.VerifyPasswordAsPerPolicy(NewPassword);
            if (NewPasswordValidationObject.ReturnCode != LANRERIAServiceError.NoError)
            {
                return FWUtilityFunction.ReturnWithQuery(NewPasswordValidationObject);
            }
            string ErrorString = "";
            // LoadUserInfo is looked up by UserName. The first returned row supplies both the
            // stored Password and the ID used for the update.
            DataSet dataSet = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.LoadUserInfo, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { UserName }, false, out ErrorString, true);
            if (!String.IsNullOrWhiteSpace(ErrorString))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ErrorString));
            }
            if (LANRERIAValidateData.IsNotValidDataSet(dataSet))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "UserID not found in database"));
            }

            DataRow dr = dataSet.Tables[0].Rows[0];
            // The old password is not decrypted. Instead, EncryptString(OldPassword) is compared
            // with the stored text, so a match requires EncryptString to produce the same output
            // that was saved when the password was last set.
            if (LANRERIAIntUtility.LANRERIAConvert.ToString(dr["Password"]) != LANRERIAIntUtility.LANRERIAConvert.EncryptString(OldPassword))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.CannotChangePasswordError, "Old Password not Correct"));
            }
            // The update uses the same subtype and parameter shape as ChangePassword: the Guid ID
            // and the encrypted new password.
            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(null, new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.UpdateApplicationObjects, new QueryParamML[] {
                new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(dr["ID"])), new QueryParamML(ParamTypeML.String,LANRERIAConvert.EncryptString(NewPassword))  })));
        }

        /// <summary>
        /// Builds the list of setup options that apply to one document type by filtering every
        /// configured document property through rules based on that document's
        /// LANRERIADocumentProperty. The result is a JSON list of LANRERIANewDocumentSetupConfig.
        /// </summary>
        public LANRERIAServiceRetObject GetDocumentSetupConfiguration(LANRERIAMenuMaster DocumentType)
        {
            string ErrorString = "";
            LANRERIAServiceRetObject ret_object = new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Error");
            // GetExtendedData receives ret_object, so whatever it records there is what the caller
            // gets when it returns null.
            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(ret_object);
            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(ret_object);
            }

            LANRERIADocumentProperty DocumentProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(DocumentType);
            // When UI configuration does not apply to this document type, the method returns null
            // rather than a return object.
            if (!DocumentProperty.IsUIConfigurationApplicable)
            {
                return null;
            }

            // The dictionary is keyed by setup type, so each setup type is evaluated once in the
            // loop below.
            Dictionary<LANRERIAIntUtility.LANRERIADocumentSetupType, LANRERIANewDocumentPropertyConfig> DocumentPropertyList = FWConfigurationFunction.GetAllDocumentPropertyConfiguration(ExtendedData, out ErrorString);
            if (!String.IsNullOrWhiteSpace(ErrorString))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ErrorString));
            }

            List<LANRERIAIntUtility.LANRERIANewDocumentSetupConfig> ListToSend = new List<LANRERIAIntUtility.LANRERIANewDocumentSetupConfig>();

            // For each setup type, AvoidSetup is checked first. The six special types are checked
            // next, and the property's group type decides the rest. A group type not named in any
            // branch is never added.
            foreach (LANRERIADocumentSetupType DocumentSetup in DocumentPropertyList.Keys)
            {
                if (FWConfigurationFunction.AvoidSetup(DocumentSetup, DocumentType))
                {
                    continue;
                }
                LANRERIANewDocumentPropertyConfig PropertyItem = DocumentPropertyList[DocumentSetup];
                // These six setup types depend only on the document having an in/out movement
                // other than None. The continue after them skips the group checks, whatever their
                // group type is.
                if (DocumentSetup == LANRERIADocumentSetupType.ChequeLayout ||
                    DocumentSetup == LANRERIADocumentSetupType.ListPartyName ||
                    DocumentSetup == LANRERIADocumentSetupType.BillPartyName ||
                    DocumentSetup == LANRERIADocumentSetupType.InventoryFirstColumn ||
                    DocumentSetup == LANRERIADocumentSetupType.InventorySection||
                    DocumentSetup == LANRERIADocumentSetupType.SortOrderType)
                {
                    if (DocumentProperty.InOutType != LANRERIADocMovement.None)
                    {
                        ListToSend.Add(new LANRERIANewDocumentSetupConfig(PropertyItem));
                    }
                    continue;
                }
                
                // Receipt and issue setups apply only to documents in the Vouchers UI category.
                if (PropertyItem.PropertyGroupType == LANRERIADocumentSetupGroupType.ReceiptSetup ||
                         PropertyItem.PropertyGroupType == LANRERIADocumentSetupGroupType.IssueSetup)
                {
                    if (DocumentProperty.UICategory == FCAUICategory.Vouchers)
                    {
                        ListToSend.Add(new LANRERIANewDocumentSetupConfig(PropertyItem));
                    };
                }
                else if (PropertyItem.PropertyGroupType == LANRERIADocumentSetupGroupType.ReferenceSetup ||
                     PropertyItem.PropertyGroupType == LANRERIADocumentSetupGroupType.ChequeSetup)
                {
                    // Reference and cheque setups list their documents explicitly. A null list
                    // means the setup applies to no document.
                    if (PropertyItem.ApplicableDocuments != null && PropertyItem.ApplicableDocuments.Contains(DocumentType))
                    {
                        ListToSend.Add(new LANRERIANewDocumentSetupConfig(PropertyItem));
                    };
                }
                else if (PropertyItem.PropertyGroupType == LANRERIADocumentSetupGroupType.FunctionSetup ||
                         PropertyItem.PropertyGroupType == LANRERIADocumentSetupGroupType.InstrumentBankSetup)
                {
                    // Function and instrument-bank setups are kept only for documents whose
                    // function type is Voucher.
                    if (DocumentProperty.FunctionType == FCAUIFunctionType.Voucher)
                    {
                        ListToSend.Add(new LANRERIANewDocumentSetupConfig(PropertyItem));
                    };
                }
                else if (PropertyItem.PropertyGroupType == LANRERIADocumentSetupGroupType.ProjectSetup ||
                         PropertyItem.PropertyGroupType == LANRERIADocumentSetupGroupType.GeneralSetup)
                {
                    // Project and general setups apply to every document that passes the earlier
                    // checks.
                    ListToSend.Add(new LANRERIANewDocumentSetupConfig(PropertyItem));
                }
                else if (PropertyItem.PropertyGroupType == LANRERIADocumentSetupGroupType.VoucherGroupingSetup)
                {
                    // Voucher grouping is offered to voucher and notification function types, and
                    // also to the DayEndUI menu item.
                    if (DocumentProperty.FunctionType == FCAUIFunctionType.Voucher || DocumentProperty.FunctionType == FCAUIFunctionType.Notification
                        || DocumentProperty.VType == LANRERIAMenuMaster.DayEndUI)
                    {
                        ListToSend.Add(new LANRERIANewDocumentSetupConfig(PropertyItem));
                    };
                }
                else if (PropertyItem.PropertyGroupType == LANRERIADocumentSetupGroupType.VoucherAccountSetup)
                {
                    // Voucher account setups appear only when the document has more than one
                    // parent document. With zero or one parent, or a null list, they are left out.
                    if (DocumentProperty.ParentDocumentList != null && DocumentProperty.ParentDocumentList.Count > 1)
                    {
                        if (PropertyItem.PropertyType == LANRERIADocumentSetupType.PostingLedger)
                        {
                            // For PostingLedger, the option list is replaced with one entry per
                            // parent. The entry's ID is the parent's numeric enum value as text
                            // and its name is the enum name, so parents A=5 and B=7 give ("5","A")
                            // and ("7","B"). The assignment changes the object taken from
                            // DocumentPropertyList before it is wrapped.
                            PropertyItem.OptionList = new List<IDName>();
                            foreach (LANRERIAMenuMaster ParentMenu in DocumentProperty.ParentDocumentList)
                            {
                                PropertyItem.OptionList.Add(new IDName(ParentMenu.GetHashCode().ToString(), ParentMenu.ToString()));
                            }
                        }
                        ListToSend.Add(new LANRERIANewDocumentSetupConfig(PropertyItem));
                    }
                }
            }

            // If no setup passes the filters, an empty list is serialized and still returned
            // through ReturnOK.
            ret_object.JsonDataTable = LANRERIAConvert.ClassToJson(ListToSend);
            return LANRERIAWebGenericFunction.ReturnOK(ret_object);
        }

        /// <summary>
        /// Returns the UI form of one document's setup, built by Display_DocumentProperty with
        /// false as its flag.
        /// </summary>
        public LANRERIAServiceRetObject Display_DocumentSetup(LANRERIAMenuMaster DocumentType)
        {
            LANRERIAServiceRetObject ret_object = new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Error");
            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(ret_object);
            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(ret_object);
            }
            string ErrorString = "";
            FCANDocumentSetupForUI DocumentSetup = FWConfigurationFunction.Display_DocumentProperty(ExtendedData, DocumentType, false, out ErrorString);
            // ErrorString is checked before the null result, so a reported error takes priority
            // over the generic "API: Display_DocumentSetup" message.
            if (!String.IsNullOrWhiteSpace(ErrorString))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ErrorString));
            }
            if (DocumentSetup == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "API: Display_DocumentSetup "));
            }
            ret_object.JsonDataTable = LANRERIAConvert.ClassToJson(DocumentSetup);
            return LANRERIAWebGenericFunction.ReturnOK(ret_object);
        }

        /// <summary>
        /// Passes the save straight to FWConfigurationFunction without reading extended data here,
        /// and returns its result wrapped by ReturnWithQuery.
        /// </summary>
        public LANRERIAServiceRetObject Save_DocumentSetup(LANRERIAMenuMaster DocumentType, FCANDocumentSetupForUI DocumentSetup)
        {
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.Save_DocumentSetup(DocumentType,DocumentSetup));
        }

        /// <summary>
        /// Returns the runtime form (FCANDocumentSetupForUse) of one document's setup from
        /// Load_DocumentProperty. It uses the same error-then-null checks as Display_DocumentSetup.
        /// </summary>
        public LANRERIAServiceRetObject Load_DocumentSetup(LANRERIAMenuMaster DocumentType)
        {
            string ErrorString = "";
            LANRERIAServiceRetObject ret_object = new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Error");
            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(ret_object);
            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(ret_object);
            }

            FCANDocumentSetupForUse DocumentSetup = FWConfigurationFunction.Load_DocumentProperty(ExtendedData, DocumentType, out ErrorString);
            if (!String.IsNullOrWhiteSpace(ErrorString))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ErrorString));
            }
            if (DocumentSetup == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "API: Load_DocumentSetup "));
            }
            ret_object.JsonDataTable = LANRERIAConvert.ClassToJson(DocumentSetup);
            return LANRERIAWebGenericFunction.ReturnOK(ret_object);
        }

        /// <summary>
        /// Returns the property record of every defined LANRERIAMenuMaster value, taken from
        /// LANRERIAWebServiceStaticData, as one JSON list.
        /// </summary>
        public LANRERIAServiceRetObject GetMenuItemProperty()
        {
            try
            {
                LANRERIAServiceRetObject ret_object = new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Error");
                APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(ret_object);
                if (ExtendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(ret_object);
                }
                List<LANRERIAIntUtility.LANRERIADocumentProperty> ListToSend = new List<LANRERIADocumentProperty>();
                // Enum.GetValues returns every defined value, so adding an enum member adds an
                // entry here without any other change.
                Array EnumArray = Enum.GetValues(typeof(LANRERIAIntUtility.LANRERIAMenuMaster));
                foreach (LANRERIAIntUtility.LANRERIAMenuMaster GivenDocumentType in EnumArray)
                {
                    LANRERIAIntUtility.FCAUICategory MainMenu = LANRERIAIntUtility.LANRERIAConvert.GetMainMenuType(GivenDocumentType);
                    ListToSend.Add(LANRERIAWebServiceStaticData.GetMenuItemProperty(GivenDocumentType));
                }

                ret_object.JsonDataTable = LANRERIAConvert.ClassToJson(ListToSend);
                return LANRERIAWebGenericFunction.ReturnOK(ret_object);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ex.Message));
            }
        }

        /// <summary>
        /// Lists the report launchers for one menu type, using the numeric enum value as the query
        /// parameter, and returns the first result table as JSON.
        /// </summary>
        public LANRERIAServiceRetObject GetReportLauncherList(LANRERIAMenuMaster VType)
        {
            LANRERIAServiceRetObject ret_object = new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Error");
            string ErrorString = string.Empty;
            try
            {
                APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(ret_object);
                if (ExtendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(ret_object);
                }
                // Unlike the other lookups, the data set is not checked for validity. An empty
                // table is returned as an empty JSON result, and a missing table throws into the
                // catch below.
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectReportLauncher, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] {VType.GetHashCode()}, false, out ErrorString, true);
                if (!String.IsNullOrWhiteSpace(ErrorString))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ErrorString));
                }
                ret_object.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
                return LANRERIAWebGenericFunction.ReturnOK(ret_object);
            }
            catch (Exception ex)
            {
                // The exception text is prefixed with the operation name and a line break, so the
                // failing call can be seen from the message alone.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "API: GetReportLauncherList " + Environment.NewLine + ex.Message.ToString()));
            }
        }


        /// <summary>
        /// Checks the input and extended data, then passes the whole save to
        /// LANRERIAWebVoucherNumberingSystem and returns its result wrapped.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_DocumentNumberingSetup(LANRERIAWebDocumentNumberingSetupInfo info)
        {
            if (info == null)
            {
                // A null info is rejected before extended data is fetched, so no helper call
                // happens for empty input.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            }
            LANRERIAServiceRetObject ret_object = new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Error");
            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(ret_object);
            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(ret_object);
            }
            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebVoucherNumberingSystem.SaveUpdate_DocumentNumberingSetup(ExtendedData, info));
        }

        /// <summary>
        /// Returns the saved numbering setup of one document type, as loaded by
        /// LANRERIAWebVoucherNumberingSystem, serialized to JSON.
        /// </summary>
        public LANRERIAServiceRetObject Display_DocumentNumberingSetup(LANRERIAMenuMaster ObjectID)
        {
            string ErrorString = string.Empty;
            LANRERIAServiceRetObject ret_object = new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Error");
            try
            {
                APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(ret_object);
                if (ExtendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(ret_object);
                }
                LANRERIAWebDocumentNumberingSetupInfo DocumentNumberingSetupInfo = LANRERIAWebVoucherNumberingSystem.Display_DocumentNumberingSetup(ExtendedData, ObjectID,out ErrorString);
                // Only ErrorString is checked, so a null setup object with no error is serialized
                // as it is.
                if (!String.IsNullOrWhiteSpace(ErrorString))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ErrorString));
                }
                ret_object.JsonDataTable = LANRERIAConvert.ClassToJson(DocumentNumberingSetupInfo);
                return LANRERIAWebGenericFunction.ReturnOK(ret_object);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ex.Message));
            }
        }

        /// <summary>
        /// Works like SaveUpdate_DocumentNumberingSetup, but for master records.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_MasterNumberingSetup(LANRERIAWebMasterNumberingSetupInfo info)
        {
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            }
            LANRERIAServiceRetObject ret_object = new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Error");
            APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(ret_object);
            if (ExtendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(ret_object);
            }
            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebVoucherNumberingSystem.SaveUpdate_MasterNumberingSetup(ExtendedData, info));
        }

        /// <summary>
        /// Works like Display_DocumentNumberingSetup, but returns the master numbering setup.
        /// </summary>
        public LANRERIAServiceRetObject Display_MasterNumberingSetup(LANRERIAMenuMaster ObjectID)
        {
            string ErrorString = string.Empty;
            LANRERIAServiceRetObject ret_object = new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Error");
            try
            {
                APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(ret_object);
                if (ExtendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(ret_object);
                }
                LANRERIAWebMasterNumberingSetupInfo MasterNumberingSetupInfo = LANRERIAWebVoucherNumberingSystem.Display_MasterNumberingSetup(ExtendedData, ObjectID, out ErrorString);
                if (!String.IsNullOrWhiteSpace(ErrorString))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ErrorString));
                }
                ret_object.JsonDataTable = LANRERIAConvert.ClassToJson(MasterNumberingSetupInfo);
                return LANRERIAWebGenericFunction.ReturnOK(ret_object);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ex.Message));
            }
        }

        /// <summary>
        /// Saves a prefix or suffix for one object type through LANRERIAWebVoucherNumberingSystem.
        /// No input check or extended data is used here.
        /// </summary>
        public LANRERIAServiceRetObject SavePrefixSuffix(LANRERIAMenuMaster ObjectID, string PrefixSuffix, LANRERIAPrefixSuffixType PrefixSuffixType)
        {
            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebVoucherNumberingSystem.SavePrefixSuffix(ObjectID, PrefixSuffix, PrefixSuffixType));
        }

        /// <summary>
        /// Returns the stored prefix or suffix values for one object type straight from
        /// LANRERIAWebVoucherNumberingSystem, wrapped by ReturnWithQuery.
        /// </summary>
        public LANRERIAServiceRetObject FillPrefixSuffix(LANRERIAMenuMaster ObjectID, LANRERIAPrefixSuffixType PrefixSuffixType)
        {
            return FWUtilityFunction.ReturnWithQuery(LANRERIAWebVoucherNumberingSystem.FillPrefixSuffix(ObjectID, PrefixSuffixType));
        }

        /// <summary>
        /// Returns the numbering configuration used for one object type. Both a reported error and
        /// a null result count as failures.
        /// </summary>
        public LANRERIAServiceRetObject GetNumberingConfiguration(LANRERIAMenuMaster ObjectID)
        {
            string ErrorString = string.Empty;
            LANRERIAServiceRetObject ret_object = new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Error");
            try
            {
                APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(ret_object);
                if (ExtendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(ret_object);
                }
                LANRERIAWebNumberingConfig DocumentNumberingConfig = LANRERIAWebVoucherNumberingSystem.GetNumberingConfiguration(ExtendedData, ObjectID, out ErrorString);
                if (!String.IsNullOrWhiteSpace(ErrorString))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ErrorString));
                }
                // A null config with no error string still fails, with its own message, so callers
                // never receive an empty success.
                if (DocumentNumberingConfig == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Error Getting Numbering Info"));
                }
                ret_object.JsonDataTable = LANRERIAConvert.ClassToJson(DocumentNumberingConfig);
                return LANRERIAWebGenericFunction.ReturnOK(ret_object);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ex.Message));
            }
        }

        /// <summary>
        /// Produces a document number for the given input by calling
        /// GenerateVoucher_Prefix_VNo_Suffix, and returns its LANRERIAWebVoucherNumberInfo as JSON.
        /// </summary>
        public LANRERIAServiceRetObject GenerateDocumentNumber(LANRERIAWebGetAutoDocumentNumberInputInfo info)
        {
            if (info == null)
            {
                // A null input is reported as UnexpectedError, and the helper is never called.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Invalid Input: info"));
            }
            LANRERIAServiceRetObject ret_object = new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "Error");
            string ErrorString = string.Empty;
            try
            {
                APIExtendedData ExtendedData = APIExtendedData.GetExtendedData(ret_object);
                if (ExtendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(ret_object);
                }
                LANRERIAWebVoucherNumberInfo VoucherDetail = LANRERIAWebVoucherNumberingSystem.GenerateVoucher_Prefix_VNo_Suffix(ExtendedData, info, out ErrorString);
                if (!String.IsNullOrWhiteSpace(ErrorString))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, ErrorString));
                }
                // A null detail with no error string is turned into its own failure message, so a
                // success always carries a serialized number detail.
                if (VoucherDetail == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "VNo Detail could not be generated"));
                }
                ret_object.JsonDataTable = LANRERIAConvert.ClassToJson(VoucherDetail);
                return LANRERIAWebGenericFunction.ReturnOK(ret_object);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnexpectedError, "API: GenerateDocumentNumber " +  Environment.NewLine + ex.Message.ToString()));
            }
        }
    }
}
