/*
 * Turns bank deposit callbacks into posted bank-receipt vouchers, and passes outgoing payment,
 * status, statement and balance requests through to per-bank integration calls. A callback is
 * decoded into a deposit record. GetAPIData then logs in as the default super-admin and picks the
 * company database by the receiving account number. SaveBankReceipt_FromBank rejects a repeated
 * UTR, maps the virtual account to a party and builds and saves a one-line voucher. Its "06"/"11"
 * code is read back by each callback to pick the bank-facing reply. The nested per-bank classes
 * load a setup object from the stored integration config before each outbound call.
 */
using System;
using System.Collections.Generic;
using FCAIntUtility; using LANRERIAIntUtility;
using INT = Integration;
using System.Data;
using INTG = Integration;
using System.Web;
using System.Linq;
using Integration.BankIntegration;
using FCAIntUtility.Misc;
using System.Diagnostics;
using Integration.AxisReceipt;

namespace SyreZa
{
    internal static class FCABankIntegration
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL string literal built
        /// by concatenation, for example O'Neil becomes O''Neil; null stays null, which
        /// concatenates as an empty string in the queries below.
        /// </summary>
        private static string ToSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds and saves one bank-receipt voucher for a deposit and reports the outcome in
        /// JsonDataTable as a serialized response object. A repeated UTR or a successful save both
        /// come back through ReturnOK, with code "06" for the repeat and "11" for the save. Missing
        /// mapping, save failures and exceptions return a non-OK object instead. Callers must read
        /// both ReturnCode and the embedded code.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveBankReceipt_FromBank(APIExtendedData apiData, INT.BankIntegration.ICICI.Deposite_Callback_input input)
        {
            LANRERIAMessageLogger.LogMessage("SaveBankReceipt_FromICICI", "API Start: " + LANRERIAConvert.ClassToJson(input), global::System.Diagnostics.EventLogEntryType.Information, false);
            // The null check comes after the first log call, so the logged JSON is whatever
            // ClassToJson produces for null.
            if (input == null)
            {
                return new LANRERIAServiceRetObject(default(LANRERIAServiceError), "Invalid Input: input");
            }

            // Placeholder result; it is replaced by the save result, so only the return paths that
            // set JsonDataTable use it directly.
            LANRERIAServiceRetObject retArr = new LANRERIAServiceRetObject(default(LANRERIAServiceError), "Error");
            LANRERIAMessageLogger.LogMessage("SaveBankReceipt_FromICICI", "After API Data", global::System.Diagnostics.EventLogEntryType.Information, false);

            // Shared out-parameter for every data call below; its value is overwritten each time
            // and never checked in this method.
            string str_info = string.Empty;
            try
            {
                #region Response to ICICI
                INT.BankIntegration.ICICI.Deposite_response_to_icici response_to_ICICI = new INT.BankIntegration.ICICI.Deposite_response_to_icici();
                // Duplicate check: any existing bank-receipt detail whose ChequeNo equals the
                // incoming UTR stops the posting. Int32.GetHashCode returns the integer itself, so
                // Vtype is compared with the enum's numeric value.
                DataSet ds = FWDataFunctions.GetMiscData("Select ID From EtCBVoucherDetail "
                    + " Where Vtype = " + ((int)FCAMenuMaster.Bank_Receipt).GetHashCode() + " And ISNULL(ChequeNo, '') = '" + ToSqlLiteral(input.UTR) + "' ", apiData.db_name, out str_info);
                // A non-empty result means the UTR was already posted. The reply is still
                // ReturnOK, carrying code "06", so the caller can tell a repeat apart from a
                // processing error.
                if (LANRERIAValidateData.IsNotValidDataSet(ds) == false)
                {
                    response_to_ICICI.Response = "Duplicate UTR";
                    response_to_ICICI.Code = "06";
                    retArr.JsonDataTable = LANRERIAConvert.ClassToJson(response_to_ICICI);
                    return LANRERIAWebGenericFunction.ReturnOK(retArr);
                }
                #endregion

                #region Master Data
                // One query returns the virtual-account mapping, the party's GL ledger and the
                // bank ledger whose AccountNo matches the client account. BankLedgerID is null
                // when no ledger matches. The IN list holds the full virtual account number and
                // its first six characters. Sorting descending puts the longer, exact value first:
                // for ABC123XYZ and its prefix ABC123, ABC123XYZ sorts after ABC123 ascending, so
                // it comes first here. An exact mapping therefore wins over a prefix-only one.
                // With six or fewer characters both values are the same.
                ds = FWDataFunctions.GetMiscData("Select M.*, MstParty.GLID as PartyGLID, "
                    + " (Select Top 1 ID From MstLedger Where ISNULL(AccountNo, '')  = '"
                    + ToSqlLiteral(input.ClientAccountNo) + "') as BankLedgerID "
                    + " from MapBankIntVirtualAccount M "
                + " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = M.PartyID "
                    + " Where M.VirtualAccNo IN ('" + ToSqlLiteral(input.VirtualAccountNumber) + "', '" + ToSqlLiteral(LANRERIAConvert.LeftString(input.VirtualAccountNumber, 6)) + "') "
                    + " order by M.VirtualAccNo desc "
                    , apiData.db_name, out str_info);
                // No mapping for either the full number or its prefix means there is no party to
                // credit, so the receipt is refused with a non-OK result.
                if (LANRERIAValidateData.IsNotValidDataSet(ds) == true)
                {
                    return new LANRERIAServiceRetObject(default(LANRERIAServiceError), "Mapping not found in FCA for Virtual Account No. " + input.VirtualAccountNumber);
                }

                // Only the first row is used; per the ordering above it is the exact-number
                // mapping when one exists.
                System.Data.DataRow dr = ds.Tables[0].Rows[0];
                FCAWebCashBankVoucherInfo webObj = new FCAWebCashBankVoucherInfo();
                // A fresh ID plus NewMode true makes SaveUpdate_CashBankVoucher treat this as a
                // new voucher, not an edit.
                webObj.CommonInfo.ID = Guid.NewGuid().ToString();
                webObj.CommonInfo.Division.id = LANRERIAConvert.ToString(dr["DivisionID"]);
                webObj.CommonInfo.Branch.id = LANRERIAConvert.ToString(dr["BranchID"]);
                webObj.CommonInfo.VType = FCAMenuMaster.Bank_Receipt;
                webObj.CommonInfo.NewMode = true;
                LANRERIAMessageLogger.LogMessage("SaveBankReceipt_FromICICI", "input.PayerPaymentDate: " + input.PayerPaymentDate, EventLogEntryType.Information, false);
                // The payment date is parsed as day-month-year and re-emitted in the library's
                // date-time string form. The callback handlers rewrite slashes to dashes before
                // calling here. The same string later becomes the cheque date of the ledger line.
                webObj.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTimeFrom_DDMMYYYY(input.PayerPaymentDate));
                // An empty voucher-number object is assigned rather than a number; the number is
                // left to the save routine.
                webObj.CommonInfo.VNo = new FCAWebVoucherNumberInfo();
                LANRERIAMessageLogger.LogMessage("SaveBankReceipt_FromICICI", "VDate: " + webObj.CommonInfo.VDate, EventLogEntryType.Information, false);
                webObj.CommonInfo.Narration = "Auto Payment Posted from Bank";

                // Bank side of the voucher comes from the AccountNo lookup; an unmatched client
                // account leaves this as whatever ToString makes of a DB null.
                webObj.CBLedger.id = LANRERIAConvert.ToString(dr["BankLedgerID"]);
                webObj.CBSubLedger.id = "";
                webObj.CBAttribute = new FCAWebAttributes();
                // The voucher is posted on behalf of the same branch and division that the mapping
                // row supplies.
                webObj.OnBehalfOfBranch.id = webObj.CommonInfo.Branch.id;
                webObj.OnBehalfOfDivision.id = webObj.CommonInfo.Division.id;
                webObj.BankPosting = FCAPostingOption.P_N;
                webObj.ChequePrintFormat.id = "";

                webObj.PaymentVoucherType = FCAPaymentVoucherType.Booking;

                // The single detail line credits the mapped party: ledger from the party's GLID,
                // plus party and sub-party straight from the mapping row.
                FCAWebDocLedgerDetail ws_Ledger = new FCAWebDocLedgerDetail();
                ws_Ledger.ID = Guid.NewGuid().ToString();
                ws_Ledger.Ledger.id = LANRERIAConvert.ToString(dr["PartyGLID"]);
                ws_Ledger.Party.id = LANRERIAConvert.ToString(dr["PartyID"]);
                ws_Ledger.SubParty.id = LANRERIAConvert.ToString(dr["SubPartyID"]);
                ws_Ledger.LedgerUIProperty = FWDataFunctions.GetLedgerProperty(apiData, ws_Ledger.Ledger.id, out str_info);
                // A brand attribute is attached only when the mapping row has a non-empty BrandID
                // GUID.
                if (LANRERIAConvert.ToGuid(dr["BrandID"]) != Guid.Empty)
                {
                    List<FCAWebGLAttributeSetupInfo> att = LANRERIAWebServiceStaticData.GetLedgerAttributeSetup(apiData, out str_info);
                    if (att != null)
                    {
                        // Every attribute setup entry whose DocumentType is the brand type
                        // receives the BrandID at that entry's Sequence. Several brand entries
                        // would all be set, and none leaves the line without a brand attribute.
                        foreach (FCAWebGLAttributeSetupInfo ws_attr in att)
                        {
                            if (ws_attr.DocumentType == FCAMenuMaster.GL_Attr_Brand)
                            {
                                ws_Ledger.Attribute.SetAttribute(ws_attr.Sequence, new IDName(LANRERIAConvert.ToString(dr["BrandID"]), ""));
                            }
                        }
                    }
                }
                // The UTR becomes the cheque number, which is the column the duplicate check at
                // the top searches.
                ws_Ledger.ChequeNo = input.UTR;
                ws_Ledger.ChequeDate = webObj.CommonInfo.VDate;
                // Amount is booked in the company base currency at rate 1, so the credit and the
                // foreign-currency amount are the same parsed value.
                ws_Ledger.Currency.id = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out str_info).General.BaseCurrencyID;
                ws_Ledger.ConversionRate = 1;
                ws_Ledger.DebitCredit = FCADebitCreditMode.Credit_Cr;
                ws_Ledger.DebitAmount = 0;
                // Receipt is recorded purely as a credit to the party; DebitAmount stays 0.
                ws_Ledger.CreditAmount = LANRERIAConvert.ToDouble(input.Amount);
                ws_Ledger.FCAmount = LANRERIAConvert.ToDouble(input.Amount);
                ws_Ledger.Narration = input.SenderRemark;

                ws_Ledger.ReferenceNo = input.Mode;
                ws_Ledger.TransID = input.BankInternalTransactionNumber;
                // Payer details are packed pipe-separated as name|account|IFSC; a null part
                // concatenates as empty, so name A with no account gives A||IFSC.
                ws_Ledger.Benificiery = input.PayerName + "|" + input.PayerAccNumber + "|" + input.PayerBankIFSC;

                // The voucher always has exactly one detail line.
                webObj.Detail = new List<FCAWebDocLedgerDetail> { ws_Ledger };
                #endregion

                LANRERIAMessageLogger.LogMessage("SaveBankReceipt_FromICICI", "Before Save: " + LANRERIAConvert.ClassToJson(webObj), EventLogEntryType.Information, false);
                // Persistence and validation are left to SaveUpdate_CashBankVoucher; any non-OK
                // code from it is passed back unchanged, without a bank-facing response body.
                retArr = FWDataFunctions.SaveUpdate_CashBankVoucher(apiData, webObj);
                if (retArr.ReturnCode != LANRERIAServiceError.ERR_Ok)
                {
                    return retArr;
                }

                #region Return
                // Code "11" is the value both callback handlers treat as a successful posting.
                response_to_ICICI.Response = "Success";
                response_to_ICICI.Code = "11";
                retArr.JsonDataTable = LANRERIAConvert.ClassToJson(response_to_ICICI);
                return LANRERIAWebGenericFunction.ReturnOK(retArr);
                #endregion
            }
            catch (Exception exe)
            {
                // Exceptions from any step above, including the Rows[0] access and the date parse,
                // are turned into a non-OK result carrying the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(default(LANRERIAServiceError), exe.Message));
            }
        }

        /// <summary>
        /// Produces the session context for unattended posting. It logs in as the default
        /// super-admin and starts from that login's company and division. A ConfigMaster row
        /// matching the account number can override both, and the company decides the database
        /// name. Callers treat any non-blank str_info as failure. A null return comes only from a
        /// failed login, and str_info is set then.
        /// </summary>
        internal static APIExtendedData GetAPIData(string ClientAccountNo, out string str_info)
        {
            APIExtendedData apiData = new APIExtendedData();
            // Every lookup here runs against the configured company database, not a tenant
            // database; the tenant database name is the result.
            string strCompanyDBName = LANRERIAWebServerConfiguration.GetCompanyDBName();
            // Reads the super-admin user name and the most recently created password row for that
            // user.
            DataSet ds = FWDataFunctions.GetMiscData(" Select TOP 1 UserMaster.UserName, " +
                    " (SELECT TOP 1 ApplicationObjects.Password "
                    + " FROM ApplicationObjects Where ApplicationObjects.UserID = UserMaster.ID ORDER BY ApplicationObjects.CreationDate DESC Limit 1) as Password "
                    + " FROM UserMaster "
                    + " WHERE UserMaster.ID = '" + LANRERIAGuidConstants.DefSuperAdminID + "'",
                    strCompanyDBName,
                    out str_info);

            // With no matching user row, Rows[0] throws; nothing here catches it, so the exception
            // reaches the callback handler.
            DataRow dr = ds.Tables[0].Rows[0];
            string str_pwd = LANRERIAConvert.ToString(dr["Password"]);
            string str_username = LANRERIAConvert.ToString(dr["UserName"]);
            LANRERIAServiceRetObject retObject = FWDataFunctions.LoginUser(str_username, str_pwd, "ABC", "123456", FCAServiceClientType.API, false);
            // A failed login is reported through str_info and a null result, which the callers
            // turn into a failure reply.
            if (retObject.ReturnCode != LANRERIAServiceError.ERR_Ok)
            {
                str_info = "Not able to login with UserName: " + str_username + "  " + retObject.Message;
                return null;
            }
            // The login response supplies the defaults for user, company, division, session and
            // user type.
            FCANLoginResponse resLogin = LANRERIAConvert.JsonToClass(typeof(FCANLoginResponse), retObject.JsonDataTable) as FCANLoginResponse;

            apiData.user_id = resLogin.ID;
            apiData.company_id = resLogin.DefCompany.id;
            apiData.division_id = resLogin.Division.id;
            // Calls made with this context use the internal desktop API key, not a caller-supplied
            // key.
            apiData.api_key = LANRERIAGuidConstants.InternalDesktopAPI_Key.ToString();
            apiData.username = resLogin.Name;
            apiData.session_id = resLogin.DataServiceSessionID;
            apiData.user_type = resLogin.UserType;
            DateTime startDate;
            DateTime endDate;
            // Financial year runs April to March: in months 1 to 3 of year Y it is April 1 of Y-1
            // through March 31 of Y. From April onward it is April 1 of Y through March 31 of Y+1.
            if (DateTime.Now.Month <= 3)
            {
                startDate = new DateTime(DateTime.Now.Year - 1, 4, 1, 0, 0, 0);
                endDate = new DateTime(DateTime.Now.Year, 3, 31, 23, 59, 59);
            }
            else
            {
                startDate = new DateTime(DateTime.Now.Year, 4, 1, 0, 0, 0);
                endDate = new DateTime(DateTime.Now.Year + 1, 3, 31, 23, 59, 59);
            }

            apiData.fin_start_date = LANRERIAConvert.ToDateTimeString(startDate);
            apiData.fin_end_date = LANRERIAConvert.ToDateTimeString(endDate);
            // Config rows of type 99 map a receiving account number to a company and division;
            // when one matches, it overrides the login defaults.
            ds = FWDataFunctions.GetMiscData("select CompanyID, DivisionID "
                + " From ConfigMaster where configType = 99 and configValue = '"
                + ToSqlLiteral(ClientAccountNo) + "'",
                    strCompanyDBName,
                    out str_info);
            // With no matching row the login's own company and division stay in use.
            if (LANRERIAValidateData.IsNotValidDataSet(ds) == false)
            {
                dr = ds.Tables[0].Rows[0];
                apiData.company_id = LANRERIAConvert.ToString(dr["CompanyID"]);
                apiData.division_id = LANRERIAConvert.ToString(dr["DivisionID"]);
            }
            // Resolves the tenant database for the chosen company. With no row, db_name stays
            // unset, and the voucher queries that follow use it.
            ds = FWDataFunctions.GetMiscData("select DBName "
                + " From CompanyMaster where ID = '"
                + apiData.company_id + "'",
                    strCompanyDBName,
                    out str_info);
            if (LANRERIAValidateData.IsNotValidDataSet(ds) == false)
            {
                dr = ds.Tables[0].Rows[0];
                apiData.db_name = LANRERIAConvert.ToString(dr["DBName"]);
            }
            // str_info at this point reflects only the last query's outcome, because each
            // GetMiscData call overwrote it.
            return apiData;
        }

        #region Internal - ICICI
        /// <summary>
        /// Thin wrappers over the outbound integration calls. Each forwards its request and
        /// converts the integration result through ReturnFromIntegration. The one exception is the
        /// deposit callback, which runs the whole decrypt-and-post flow.
        /// </summary>
        internal static class ICICI
        {
            #region Payment Gateway E Collection

            /// <summary>
            /// Sends the registration request for removal and returns the converted integration
            /// result unchanged.
            /// </summary>
            internal static LANRERIAServiceRetObject DeRegistration(INT.BankIntegration.ICICI.PaymentRegistrationRequest info)
            {
                INTG.IntegrationRetObject retObject = INT.BankIntegration.ICICI.DeRegistration(info);
                return FWDataFunctions.ReturnFromIntegration(retObject);
            }

            internal static LANRERIAServiceRetObject RegistrationRequest(INT.BankIntegration.ICICI.PaymentRegistrationRequest info)
            {
                INTG.IntegrationRetObject retObject = INT.BankIntegration.ICICI.RegistrationRequest(info);
                return FWDataFunctions.ReturnFromIntegration(retObject);
            }

            internal static LANRERIAServiceRetObject RegistrationStatus(INT.BankIntegration.ICICI.PaymentRegistrationRequest info)
            {
                INTG.IntegrationRetObject retObject = INT.BankIntegration.ICICI.RegistrationStatus(info);
                return FWDataFunctions.ReturnFromIntegration(retObject);
            }

            /// <summary>
            /// Asks the integration layer to create the OTP for a payment transaction; Transaction
            /// below submits the transaction itself.
            /// </summary>
            internal static LANRERIAServiceRetObject CreateOTPForTransaction(INT.BankIntegration.ICICI.PaymentTransactionRequest info)
            {
                INTG.IntegrationRetObject retObject = INT.BankIntegration.ICICI.CreateOTPForTransaction(info);
                return FWDataFunctions.ReturnFromIntegration(retObject);
            }

            internal static LANRERIAServiceRetObject Transaction(INT.BankIntegration.ICICI.PaymentTransactionRequest info)
            {
                INTG.IntegrationRetObject retObject = INT.BankIntegration.ICICI.Transaction(info);
                return FWDataFunctions.ReturnFromIntegration(retObject);
            }

            /// <summary>
            /// Private, so only code inside this nested class can reach the transaction enquiry.
            /// </summary>
            private static LANRERIAServiceRetObject TransactionEnquiry(INT.BankIntegration.ICICI.PaymentTransactionRequest info)
            {
                INTG.IntegrationRetObject retObject = INT.BankIntegration.ICICI.TransactionEnquiry(info);
                return FWDataFunctions.ReturnFromIntegration(retObject);
            }

            /// <summary>
            /// The list is forwarded as a whole; apiData and bank_id do not affect the call, and
            /// the initial OK object is replaced by the integration result.
            /// </summary>
            internal static LANRERIAServiceRetObject ICICI_Payment_TransactionStatus(APIExtendedData apiData, List<INT.BankIntegration.ICICI.PaymentTransactionRequest> lstInfo, string bank_id)
            {
                INTG.IntegrationRetObject retObject = new INTG.IntegrationRetObject(INTG.IntegrationReturnCode.Ok, "");
                retObject = INT.BankIntegration.ICICI.Payment_TransactionStatus(lstInfo);
                return FWDataFunctions.ReturnFromIntegration(retObject);
            }

            /// <summary>
            /// Handled through the HDFC integration despite sitting here: it loads the setup for
            /// bank_id first and stops with its error text when that fails. The single input is
            /// then wrapped in a one-item list for the status call.
            /// </summary>
            internal static LANRERIAServiceRetObject HDFC_TransactionStatus(APIExtendedData apiData, INTG.HDFC.EnquiryInput info, string bank_id)
            {
                INTG.IntegrationRetObject retObject = new INTG.IntegrationRetObject(INTG.IntegrationReturnCode.Ok, "");
                string strError = "";
                INTG.HDFC.Setup setup = FCABankIntegration.HDFC.GetSetup(apiData, bank_id: bank_id, strError: out strError);
                if (!string.IsNullOrWhiteSpace(strError))
                {
                    return new LANRERIAServiceRetObject(default(LANRERIAServiceError), strError);
                }
                retObject = INTG.HDFC.Payment_TransactionStatus(new List<INTG.HDFC.EnquiryInput> { info }, setup);

                return FWDataFunctions.ReturnFromIntegration(retObject);
            }

            internal static LANRERIAServiceRetObject ICICI_Payment_GetStatement(INT.BankIntegration.ICICI.PaymentGetStatement info)
            {
                INTG.IntegrationRetObject retObject = INT.BankIntegration.ICICI.Payment_GetStatement(info);
                return FWDataFunctions.ReturnFromIntegration(retObject);

            }

            #region Deposite_Callback

            /// <summary>
            /// Bank-facing deposit notification handler. Every failure path, including an
            /// undecryptable or unmapped payload, answers with Deposite_ReturnDuplicate. Only a
            /// posting whose response code is "11" answers with Deposite_ReturnOK.
            /// </summary>
            internal static INT.BankIntegration.ICICI.Deposite_Callback_output_main Deposite_Callback(INT.BankIntegration.Deposite_Callback_input_main info)
            {
                string str_info = string.Empty;

                LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, "info received: " + LANRERIAConvert.ClassToJson(info), global::System.Diagnostics.EventLogEntryType.Information, false);
                if (info == null)
                {
                    LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, "info is null", global::System.Diagnostics.EventLogEntryType.Error, false);
                    return INT.BankIntegration.ICICI.Deposite_ReturnDuplicate();
                }
                // Two-stage decryption: the encrypted key is first decrypted with the certificate
                // in ECB mode. The resulting key then AES-decrypts the payload together with the
                // supplied IV. The plaintext JSON arrives in JsonDataTable.
                String DecryptKeyUsingPrivateKey_Result = INT.BankIntegration.ICICI.DecryptUsingCertificate(info.encryptedKey, INT.BankIntegration.ICICI.EncryptionMode.ECB);
                str_info = INT.BankIntegration.ICICI.AESDecrypt(info.encryptedData, DecryptKeyUsingPrivateKey_Result, info.iv).JsonDataTable;

                LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, "info after decrypt: " + LANRERIAConvert.ToString(str_info), global::System.Diagnostics.EventLogEntryType.Information, false);
                // A payload that does not deserialize into the deposit input class gives null here
                // and ends in the duplicate reply.
                INT.BankIntegration.ICICI.Deposite_Callback_input decrypted_info = LANRERIAConvert.JsonToClass(typeof(INT.BankIntegration.ICICI.Deposite_Callback_input), str_info) as INT.BankIntegration.ICICI.Deposite_Callback_input;
                if (decrypted_info == null)
                {
                    LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, "Unable to cast in class", global::System.Diagnostics.EventLogEntryType.Error, false);
                    return INT.BankIntegration.ICICI.Deposite_ReturnDuplicate();
                }
                // The payment date is normalized to dashes and cut to its first three
                // dash-separated parts, for example DD/MM/YYYY becomes DD-MM-YYYY. Any trailing
                // piece past the third dash is dropped. A null date or fewer than three parts
                // throws here, outside any try block.
                decrypted_info.PayerPaymentDate = LANRERIAConvert.ToString(decrypted_info.PayerPaymentDate.Replace("/", "-"));
                string[] arrDateTime = decrypted_info.PayerPaymentDate.Split('-');
                decrypted_info.PayerPaymentDate = arrDateTime[0] + "-" + arrDateTime[1] + "-" + arrDateTime[2];
                LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, "Class conversion: " + LANRERIAConvert.ClassToJson(decrypted_info), global::System.Diagnostics.EventLogEntryType.Error, false);
                // The receiving account number selects the company and division, and through them
                // the database used for posting.
                APIExtendedData apiData = GetAPIData(decrypted_info.ClientAccountNo, out str_info);
                if (!string.IsNullOrWhiteSpace(str_info))
                {
                    LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, str_info, global::System.Diagnostics.EventLogEntryType.Error, false);
                    return INT.BankIntegration.ICICI.Deposite_ReturnDuplicate();
                }
                // Duplicate UTRs return OK from the save with code "06"; the code check further
                // down turns that into the duplicate reply.
                LANRERIAServiceRetObject retObject = SaveBankReceipt_FromBank(apiData, decrypted_info);
                if (retObject == null)
                {
                    LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, "Response is null from SaveBankReceipt_FromICICI", global::System.Diagnostics.EventLogEntryType.Error, false);
                    return INT.BankIntegration.ICICI.Deposite_ReturnDuplicate();
                }
                if (retObject.ReturnCode != LANRERIAServiceError.ERR_Ok)
                {
                    LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, retObject.Message, global::System.Diagnostics.EventLogEntryType.Error, false);
                    return INT.BankIntegration.ICICI.Deposite_ReturnDuplicate();
                }

                LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, "retObject.JsonDataTable: " + retObject.JsonDataTable, global::System.Diagnostics.EventLogEntryType.Error, false);
                // The bank-facing response object is read back out of the JSON the save wrote, so
                // only its Code decides the final answer.
                INT.BankIntegration.ICICI.Deposite_response_to_icici vForResponseToICICI = LANRERIAConvert.JsonToClass(typeof(INT.BankIntegration.ICICI.Deposite_response_to_icici), retObject.JsonDataTable) as INT.BankIntegration.ICICI.Deposite_response_to_icici;
                if (vForResponseToICICI == null)
                {
                    LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, "Response from fca, not able to cast in icici response", global::System.Diagnostics.EventLogEntryType.Error, false);
                    return INT.BankIntegration.ICICI.Deposite_ReturnDuplicate();
                }

                LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, "retObject.JsonDataTable casted: " + retObject.JsonDataTable, global::System.Diagnostics.EventLogEntryType.Error, false);
                // Anything other than "11", including the duplicate code "06", yields the
                // duplicate reply.
                if (vForResponseToICICI.Code != "11")
                {
                    return INT.BankIntegration.ICICI.Deposite_ReturnDuplicate();
                }
                return INT.BankIntegration.ICICI.Deposite_ReturnOK();
            }
            #endregion //Deposite_Callback

            #endregion //Payment Gateway E Collection

        }
        #endregion Internal - ICICI

        #region Internal - HDFC
        /// <summary>
        /// HDFC-specific setup loading and payment submission.
        /// </summary>
        internal static class HDFC
        {
            /// <summary>
            /// Loads the stored integration config for bank_id and deserializes its config_value
            /// JSON into the HDFC setup. A failed call, an unreadable response or an unreadable
            /// config_value all give the same "Integration_Config not found" error and a null
            /// setup. Callers check strError, not the setup.
            /// </summary>
            internal static INT.HDFC.Setup GetSetup(APIExtendedData apiData, string bank_id, out string strError)
            {
                strError = "";
                LANRERIAServiceRetObject retObject = FWConfigurationFunction.Display_Integration_Config(apiData, bank_id, "", INT.AbIntegrationType.HDFC);
                if (retObject == null || retObject.ReturnCode != LANRERIAServiceError.ERR_Ok)
                {
                    strError = "Integration_Config not found";
                    return null;
                }
                FCAIntegrationConfigResponse resConfig = LANRERIAConvert.JsonToClass(typeof(FCAIntegrationConfigResponse), retObject.JsonDataTable) as FCAIntegrationConfigResponse;
                if (resConfig == null)
                {
                    strError = "Integration_Config not found";
                    return null;
                }
                INT.HDFC.Setup setup = LANRERIAConvert.JsonToClass(typeof(INT.HDFC.Setup), resConfig.config_value) as INT.HDFC.Setup;
                if (setup == null)
                {
                    strError = "Integration_Config not found";
                    return null;
                }
                return setup;
            }

            /// <summary>
            /// Stops with the setup error when configuration cannot be loaded. Otherwise the single
            /// request goes out as a one-item list with the loaded setup.
            /// </summary>
            internal static LANRERIAServiceRetObject Transaction(APIExtendedData apiData, string bank_id, INT.HDFC.PaymentTransactionRequest info)
            {
                string strError = "";
                INT.HDFC.Setup setup = GetSetup(apiData, bank_id: bank_id, strError: out strError);
                if (!string.IsNullOrWhiteSpace(strError))
                {
                    return new LANRERIAServiceRetObject(default(LANRERIAServiceError), strError);
                }
                INT.IntegrationRetObject retObject = INT.HDFC.Transaction(new List<INT.HDFC.PaymentTransactionRequest> { info }, setup);
                return FWDataFunctions.ReturnFromIntegration(retObject);
            }
        }

        #endregion HDFC

        #region Axis
        /// <summary>
        /// Axis-specific deposit callback plus payment, status and balance calls, each driven by
        /// the stored Axis payment config.
        /// </summary>
        internal static class Axis
        {
            #region Deposite_Callback

            /// <summary>
            /// Takes an already decrypted JSON request; the key argument is not used here. It runs
            /// the same account-to-voucher posting as the certificate-based handler, but every
            /// failure returns its own message with code "06", not a fixed duplicate reply.
            /// </summary>
            internal static AxisResponse Deposite_Callback(string DecryptedRequest, string key)
            {
                string str_info = string.Empty;

                LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, "info after decrypt: " + LANRERIAConvert.ToString(DecryptedRequest), global::System.Diagnostics.EventLogEntryType.Information, false);
                // The payload is deserialized into the same deposit input class the
                // certificate-based handler uses, so both banks share SaveBankReceipt_FromBank.
                INT.BankIntegration.ICICI.Deposite_Callback_input decrypted_info = LANRERIAConvert.JsonToClass(typeof(INT.BankIntegration.ICICI.Deposite_Callback_input), DecryptedRequest) as INT.BankIntegration.ICICI.Deposite_Callback_input;
                if (decrypted_info == null)
                {
                    LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, "Unable to cast in class", global::System.Diagnostics.EventLogEntryType.Error, false);
                    return new AxisResponse("Unable to cast in class", "06");
                }
                // Same date normalization as the other handler: slashes become dashes and only the
                // first three parts are kept. A date with fewer than three parts throws here.
                decrypted_info.PayerPaymentDate = LANRERIAConvert.ToString(decrypted_info.PayerPaymentDate.Replace("/", "-"));
                string[] arrDateTime = decrypted_info.PayerPaymentDate.Split('-');
                decrypted_info.PayerPaymentDate = arrDateTime[0] + "-" + arrDateTime[1] + "-" + arrDateTime[2];
                LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, "Class conversion: " + LANRERIAConvert.ClassToJson(decrypted_info), global::System.Diagnostics.EventLogEntryType.Error, false);
                // Login or lookup trouble is sent back to the bank as the message text with code
                // "06".
                APIExtendedData apiData = GetAPIData(decrypted_info.ClientAccountNo, out str_info);
                if (!string.IsNullOrWhiteSpace(str_info))
                {
                    LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, str_info, global::System.Diagnostics.EventLogEntryType.Error, false);
                    return new AxisResponse(str_info, "06");
                }
                // The save result is checked twice: null and non-OK return their own message with
                // "06", and an OK result is then inspected for its embedded code.
                LANRERIAServiceRetObject retObject = SaveBankReceipt_FromBank(apiData, decrypted_info);
                if (retObject == null)
                {
                    LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, "Response is null from SaveBankReceipt_FromICICI", global::System.Diagnostics.EventLogEntryType.Error, false);
                    return new AxisResponse("Response is null from SaveBankReceipt_FromICICI", "06");
                }
                if (retObject.ReturnCode != LANRERIAServiceError.ERR_Ok)
                {
                    LANRERIAMessageLogger.LogMessage(System.Reflection.MethodBase.GetCurrentMethod().Name, retObject.Message, global::System.Diagnostics.EventLogEntryType.Error, false);
                    return new AxisResponse(retObject.Message, "06");
                }

                INT.BankIntegration.ICICI.Deposite_response_to_icici vForResponseToICICI = LANRERIAConvert.JsonToClass(typeof(INT.BankIntegration.ICICI.Deposite_response_to_icici), retObject.JsonDataTable) as INT.BankIntegration.ICICI.Deposite_response_to_icici;
                // Only an embedded code of "06", the repeated-UTR case, is passed through with its
                // message. Any other parsed value, and a body that does not parse, fall through to
                // the success reply.
                if (vForResponseToICICI != null && vForResponseToICICI.Code == "06")
                {
                    return new AxisResponse(vForResponseToICICI.Response, vForResponseToICICI.Code);
                }
                return new AxisResponse("Success", "11");
            }
            #endregion //Deposite_Callback
            /// <summary>
            /// Same three-step loading as the HDFC version but for the Axis payment integration
            /// type; every failure gives "Integration_Config not found" and null.
            /// </summary>
            internal static INT.AxisPayment.Setup GetSetup(APIExtendedData apiData, string bank_id, out string strError)
            {
                strError = "";
                LANRERIAServiceRetObject retObject = FWConfigurationFunction.Display_Integration_Config(apiData, bank_id, "", INT.AbIntegrationType.Axis_Payment);
                if (retObject == null || retObject.ReturnCode != LANRERIAServiceError.ERR_Ok)
                {
                    strError = "Integration_Config not found";
                    return null;
                }
                FCAIntegrationConfigResponse resConfig = LANRERIAConvert.JsonToClass(typeof(FCAIntegrationConfigResponse), retObject.JsonDataTable) as FCAIntegrationConfigResponse;
                if (resConfig == null)
                {
                    strError = "Integration_Config not found";
                    return null;
                }
                INT.AxisPayment.Setup setup = LANRERIAConvert.JsonToClass(typeof(INT.AxisPayment.Setup), resConfig.config_value) as INT.AxisPayment.Setup;
                if (setup == null)
                {
                    strError = "Integration_Config not found";
                    return null;
                }
                return setup;
            }

            /// <summary>
            /// Submits one payment with the Axis setup for bank_id; a setup failure returns the
            /// error text before any outbound call.
            /// </summary>
            internal static LANRERIAServiceRetObject Transaction(APIExtendedData apiData, string bank_id, INT.AxisPayment.PaymentTransactionRequestInput info)
            {
                string strError = "";
                INT.AxisPayment.Setup setup = GetSetup(apiData, bank_id: bank_id, strError: out strError);
                if (!string.IsNullOrWhiteSpace(strError))
                {
                    return new LANRERIAServiceRetObject(default(LANRERIAServiceError), strError);
                }
                INT.IntegrationRetObject retObject = INT.AxisPayment.Transaction(info, setup);
                return FWDataFunctions.ReturnFromIntegration(retObject);
            }
            /// <summary>
            /// Queries payment status with the same setup-first pattern; the status input is passed
            /// unchanged.
            /// </summary>
            internal static LANRERIAServiceRetObject Status(APIExtendedData apiData, string bank_id, INT.AxisPayment.PaymentTransactionStatusInput info)
            {
                string strError = "";
                INT.AxisPayment.Setup setup = GetSetup(apiData, bank_id: bank_id, strError: out strError);
                if (!string.IsNullOrWhiteSpace(strError))
                {
                    return new LANRERIAServiceRetObject(default(LANRERIAServiceError), strError);
                }
                INT.IntegrationRetObject retObject = INT.AxisPayment.Status(info, setup);
                return FWDataFunctions.ReturnFromIntegration(retObject);
            }
            /// <summary>
            /// Balance enquiry for the configured bank; the request is sent only after a setup has
            /// been loaded.
            /// </summary>
            internal static LANRERIAServiceRetObject GetBalance(APIExtendedData apiData, string bank_id, INT.AxisPayment.PaymentTransactionGetBalanceInput info)
            {
                string strError = "";
                INT.AxisPayment.Setup setup = GetSetup(apiData, bank_id: bank_id, strError: out strError);
                if (!string.IsNullOrWhiteSpace(strError))
                {
                    return new LANRERIAServiceRetObject(default(LANRERIAServiceError), strError);
                }
                INT.IntegrationRetObject retObject = INT.AxisPayment.GetBalance(info, setup);
                return FWDataFunctions.ReturnFromIntegration(retObject);
            }
        }
        #endregion Axis

        #region HSBC
        /// <summary>
        /// HSBC-specific setup loading and RTGS payment submission.
        /// </summary>
        internal static class HSBC
        {
            /// <summary>
            /// Loads the HSBC integration config and deserializes config_value into its setup; any
            /// missing or unreadable step sets the shared error text and returns null.
            /// </summary>
            internal static INT.HSBC.Setup GetSetup(APIExtendedData apiData, string bank_id, out string strError)
            {
                strError = "";
                LANRERIAServiceRetObject retObject = FWConfigurationFunction.Display_Integration_Config(apiData, bank_id, "", INT.AbIntegrationType.HSBC);
                if (retObject == null || retObject.ReturnCode != LANRERIAServiceError.ERR_Ok)
                {
                    strError = "Integration_Config not found";
                    return null;
                }
                FCAIntegrationConfigResponse resConfig = LANRERIAConvert.JsonToClass(typeof(FCAIntegrationConfigResponse), retObject.JsonDataTable) as FCAIntegrationConfigResponse;
                if (resConfig == null)
                {
                    strError = "Integration_Config not found";
                    return null;
                }
                INT.HSBC.Setup setup = LANRERIAConvert.JsonToClass(typeof(INT.HSBC.Setup), resConfig.config_value) as INT.HSBC.Setup;
                if (setup == null)
                {
                    strError = "Integration_Config not found";
                    return null;
                }
                return setup;
            }

            /// <summary>
            /// Sends one RTGS payment with the setup for bank_id, returning the setup error text
            /// when configuration cannot be loaded.
            /// </summary>
            internal static LANRERIAServiceRetObject Transaction(APIExtendedData apiData, string bank_id, INT.HSBC.RTGSPaymentInput info)
            {
                string strError = "";
                INT.HSBC.Setup setup = GetSetup(apiData, bank_id: bank_id, strError: out strError);
                if (!string.IsNullOrWhiteSpace(strError))
                {
                    return new LANRERIAServiceRetObject(default(LANRERIAServiceError), strError);
                }
                INT.IntegrationRetObject retObject = INT.HSBC.Transaction(info, setup);
                return FWDataFunctions.ReturnFromIntegration(retObject);
            }
        }
        #endregion HSBC
    }
}
