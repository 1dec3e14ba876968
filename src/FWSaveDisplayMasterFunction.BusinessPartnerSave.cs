/*
 * Saves a business partner master record by validating the input, assigning its number and
 * applying authorization requirements. It then builds a list of database commands in sdL and
 * passes that list to the common master save routine. The main partner row and the extended
 * personal row come first. Division, branch and currency mappings follow, then contact persons,
 * and then a GL reassignment in transactions when the ledger id has changed. After a successful
 * save, an edited record also updates a central database row, and the cached party info is
 * cleared. Any exception inside the try becomes a ModuleError result carrying the exception
 * message.
 */
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;
using System;
using System.Collections.Generic;
using System.Linq;
namespace SyreZa
{
    internal static partial class FWSaveDisplayMasterFunction
    {
        /// <summary>
        /// Returns a LANRERIAServiceRetObject whose ReturnCode tells the caller whether every step
        /// succeeded. Each early exit returns the failing step's result or a new error object. It
        /// also mutates info: CommonInfo.MasterType, DisplayJSON, Basic.UnderBranchIDs and
        /// Basic.CurrencyIDs can all be changed on the caller's object.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_BusinessPartner(APIExtendedData apiData, LANRERIAWebBusinessPartnerMasterInfo info)
        {
            // The null check must come before anything else, because the next statement already
            // dereferences info.Type and info.CommonInfo.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            // MasterType is derived from the partner type. None maps to the general
            // BusinessPartner menu master. Any other value is cast by its numeric value, because
            // an enum's GetHashCode returns its underlying integer. For example, a Type whose
            // value is 3 becomes menu master 3.
            if (info.Type == LANRERIABusinessPartnerType.None)
                info.CommonInfo.MasterType = LANRERIAMenuMaster.BusinessPartner;
            else
                info.CommonInfo.MasterType = (LANRERIAMenuMaster)info.Type.GetHashCode();

            // This placeholder result is overwritten by every later step that assigns s, so it is
            // only returned if nothing replaces it.
            LANRERIAServiceRetObject s = new LANRERIAServiceRetObject(LANRERIAServiceError.ModuleError, "Error");
            List<SetDataInfo> sdL = new List<SetDataInfo>();
            string masterData = string.Empty;
            // The company and division setup is read once, outside the try. Its General section is
            // used later for the multi-language name rule and the base currency. A non-blank
            // masterData is treated as error text and stops the save before any validation.
            FCANCompanyDivisionSetup CompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out masterData);
            if (!string.IsNullOrWhiteSpace(masterData))
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ModuleError, masterData));

            // The try covers validation, numbering, command building and the save itself. The
            // setup lookup above is not inside it.
            try
            {
                // Validation runs first. A non-Success result is returned unchanged, and no
                // commands have been built at that point.
                s = LANRERIAWebDocumentValidation.ValidateBusinessPartnerMaster(apiData, info);
                if (s.ReturnCode != LANRERIAServiceError.Success)
                    return s;
                // Numbering must run before the parameter list is built, because that list reads
                // Code.CombineVoucherNumber, Code.Prefix and Code.Num.
                s = LANRERIAWebVoucherNumberingSystem.SetMasterNumber(apiData, info.InputFor_GetMasterNumber(), info.CommonInfo.Code);
                if (s.ReturnCode != LANRERIAServiceError.Success)
                    return s;

                // The voucher's division is forced to the caller's division before the
                // authorization requirement is applied to CommonInfo. The masterData output from
                // this call is checked, so a problem in the lookup stops the save.
                LANRERIAWebVoucherAuthorizationInfo vai= info.InputFor_VoucherAuthorizationInfo();
                vai.Division.id=apiData.division_id;
                // The same vai object is passed again to SaveMaster at the end. Any change made to
                // it here carries through to the final save.
                LANRERIAWebAuthorization.SetMasterAuthRequirement(apiData, vai, info.CommonInfo, out masterData);
                // Unlike the setup failure above, a failure here is reported with the Error code
                // rather than ModuleError.
                if (!string.IsNullOrWhiteSpace(masterData))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, masterData));

                // The JSON snapshot is taken after MasterType, numbering and authorization have
                // been applied to info. It is taken before the default branch and base currency
                // are appended further down, so those additions are not part of DisplayJSON.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);
                // Writes the main partner row. Parameters are positional and must stay in the
                // order of the @p names in the trailing comments. Booleans are sent as 1 or 0 and
                // enums as their integer values. FLName is sent only when multi-language is Yes,
                // otherwise an empty string. CurrencyType and AccessForPOS are fixed at 0, and
                // ParentSignatureID is null. The image is decoded from Base64, so text that is not
                // valid Base64 throws FormatException, which the catch turns into ModuleError.
                sdL.Add(new SetDataInfo(DatabaseType.MasterDB, LANRERIASetQuerySubType.SaveMstBusinessPartnerNew,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),//@pID ,
                    new QueryParamML(ParamTypeML.Int32, info.Type.GetHashCode()),//@pType ,
                    new QueryParamML(ParamTypeML.String, info.Type.ToString()),//@pCompleteType ,
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.CombineVoucherNumber),//@pCode ,
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),//@pName ,
                    new QueryParamML(ParamTypeML.String, info.IDName),//@pIDName ,
                    new QueryParamML(ParamTypeML.String, (CompanyDivisionSetup.General.MultiLanguageApplicable == LANRERIAYesNo.Yes ? info.CommonInfo.FLName : string.Empty)),//@pFLName ,
                    new QueryParamML(ParamTypeML.Int32, (info.CommonInfo.Inactive ? 1 : 0)), //@pInActive ,
                    new QueryParamML(ParamTypeML.String, info.Basic.Address.Address1),//@pAddress1 ,
                    new QueryParamML(ParamTypeML.String, info.Basic.Address.Address2),//@pAddress2 ,
                    new QueryParamML(ParamTypeML.String, info.Basic.Address.Address3),//@pAddress3 ,
                    new QueryParamML(ParamTypeML.Guid, info.Basic.Address.City.id),//@pCity ,
                    new QueryParamML(ParamTypeML.Guid, info.Basic.Address.State.id),//@pState ,
                    new QueryParamML(ParamTypeML.Guid, info.Basic.Address.Country.id),//@pCountry ,
                    new QueryParamML(ParamTypeML.String, info.Basic.Address.PIN),//@pPIN ,
                    new QueryParamML(ParamTypeML.String, info.Basic.Address.Cell),//@pCell ,
                    new QueryParamML(ParamTypeML.String, info.Basic.Address.Phone),//@pPhone ,
                    new QueryParamML(ParamTypeML.String, info.Basic.Address.Fax),//@pFax ,
                    new QueryParamML(ParamTypeML.String, info.Basic.Address.Email),//@pEmail ,
                    new QueryParamML(ParamTypeML.String, info.Basic.DelAddress.Address1),//@pDelAddress1 ,
                    new QueryParamML(ParamTypeML.String, info.Basic.DelAddress.Address2),//@pDelAddress2 ,
                    new QueryParamML(ParamTypeML.String, info.Basic.DelAddress.Address3),//@pDelAddress3 ,
                    new QueryParamML(ParamTypeML.Guid, info.Basic.DelAddress.City.id),//@pDelCity ,
                    new QueryParamML(ParamTypeML.Guid, info.Basic.DelAddress.State.id),//@pDelState ,
                    new QueryParamML(ParamTypeML.Guid, info.Basic.DelAddress.Country.id),//@pDelCountry ,
                    new QueryParamML(ParamTypeML.String, info.Basic.DelAddress.PIN),//@pDelPIN ,
                    new QueryParamML(ParamTypeML.String, info.Basic.DelAddress.Cell),//@pDelCell ,
                    new QueryParamML(ParamTypeML.String, info.Basic.DelAddress.Phone),//@pDelPhone ,
                    new QueryParamML(ParamTypeML.String, info.Basic.DelAddress.Fax),//@pDelFax ,
                    new QueryParamML(ParamTypeML.String, info.Basic.DelAddress.Email),//@pDelEmail ,
                    new QueryParamML(ParamTypeML.Guid, info.GL.id),//@pGL ,
                    new QueryParamML(ParamTypeML.Guid, info.Basic.Category.id),//@pCategory ,
                    new QueryParamML(ParamTypeML.Guid, info.Commercial.PriceCategory.id),//@pPriceCategory ,
                    new QueryParamML(ParamTypeML.Guid, info.Basic.Territory.id),//@pTerritory ,
                    new QueryParamML(ParamTypeML.Guid, info.Basic.Transporter.id),//@pTransporter ,
                    new QueryParamML(ParamTypeML.String, info.Statutory.PANNo),//@pPANNo ,
                    new QueryParamML(ParamTypeML.Int32, ((info.Statutory.TDSApplicable)?1:0)),//@pTDSApplicable ,
                    new QueryParamML(ParamTypeML.Int32, ((info.Statutory.TCSApplicable)?1:0)),//@pTCSApplicable ,
                    new QueryParamML(ParamTypeML.Int32, ((info.Statutory.WCTApplicable)?1:0)),//@pWCTApplicable ,
                    new QueryParamML(ParamTypeML.String, info.Basic.MappingCode),//@pMappingCode ,
                    new QueryParamML(ParamTypeML.String, info.UDF.UDF1),//@pUDF1 ,
                    new QueryParamML(ParamTypeML.String, info.UDF.UDF2),//@pUDF2 ,
                    new QueryParamML(ParamTypeML.String, info.UDF.UDF3),//@pUDF3 ,
                    new QueryParamML(ParamTypeML.String, info.UDF.UDF4),//@pUDF4 ,
                    new QueryParamML(ParamTypeML.String, info.UDF.UDF5),//@pUDF5 ,
                    new QueryParamML(ParamTypeML.String, info.UDF.UDF6),//@pUDF6 ,
                    new QueryParamML(ParamTypeML.String, info.UDF.UDF7),//@pUDF7 ,
                    new QueryParamML(ParamTypeML.String, info.UDF.UDF8),//@pUDF8 ,
                    new QueryParamML(ParamTypeML.String, info.UDF.UDF9),//@pUDF9 ,
                    new QueryParamML(ParamTypeML.String, info.UDF.UDF10),//@pUDF10 ,
                    new QueryParamML(ParamTypeML.Int32, (info.SubPartyApplicable ? 1 : 0)),//@pSubPartyApplicable ,
                    new QueryParamML(ParamTypeML.Guid, info.Basic.Salesman.id),//@pSalesman ,
                    new QueryParamML(ParamTypeML.Guid, info.Basic.Agent.id),//@pAgent ,
                    new QueryParamML(ParamTypeML.Double, info.Commercial.CreditLimit),//@pCreditLimit ,
                    new QueryParamML(ParamTypeML.Double, info.Commercial.MaxCredit),//@pMaxCredit ,
                    new QueryParamML(ParamTypeML.Int32, info.Commercial.CreditDays),//@pCreditDays ,
                    new QueryParamML(ParamTypeML.Int32, info.Commercial.GracePeriod),//@pGracePeriod ,
                    new QueryParamML(ParamTypeML.Double, info.Commercial.Interest),//@pInterest ,
                    new QueryParamML(ParamTypeML.DateTime, info.Basic.ValidUpto),//@pValidUpto ,
                    new QueryParamML(ParamTypeML.String, info.Commercial.BankName),//@pBankName ,
                    new QueryParamML(ParamTypeML.String, info.Commercial.Branch),//@pBranch ,
                    new QueryParamML(ParamTypeML.String, info.Commercial.BankAcNo),//@pBankAcNo ,
                    new QueryParamML(ParamTypeML.String, info.Commercial.SwiftCode),//@pSwiftCode ,
                    new QueryParamML(ParamTypeML.String, info.Commercial.RTGSCode),//@pRTGSCode ,
                    new QueryParamML(ParamTypeML.String, info.Remark),//@pRemark ,
                    new QueryParamML(ParamTypeML.Int32, (info.Type == LANRERIABusinessPartnerType.None?info.CommonInfo.MasterType.GetHashCode() :info.Type.GetHashCode())),//@pMasterType ,
                    new QueryParamML(ParamTypeML.Guid, info.Statutory.TDSSection.id),//@pTDSSection ,
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.Code.Prefix),//@pCommonCodePrefix
                    new QueryParamML(ParamTypeML.Int32, info.CommonInfo.Code.Num),//@pCommonCodeNum ,
                    new QueryParamML(ParamTypeML.Double, (info.Commercial.CDOnPayment ? 1 : 0)),//@pCDonPayment ,
                    new QueryParamML(ParamTypeML.Int32, info.Basic.FirmType.GetHashCode()),//@pFirmType ,
                    new QueryParamML(ParamTypeML.Int32, 0),//@pCurrencyType
                    new QueryParamML(ParamTypeML.Double, info.Basic.Address.Latitude),//@pLatitude
                    new QueryParamML(ParamTypeML.Int32, info.Basic.EndUserReseller.GetHashCode()),//@pEndUserReseller
                    new QueryParamML(ParamTypeML.Double, info.Basic.Address.Longitude),//@pLongitude,
                    new QueryParamML(ParamTypeML.Int32, info.Commercial.CreditLimitBasedOn.GetHashCode()),//@pCreditLimitBasedOn
                    new QueryParamML(ParamTypeML.Int32, info.PartyType.GetHashCode()),//@pPartyType
                    new QueryParamML(ParamTypeML.Int32, (info.Commercial.DailySalesLimit?1:0)),//@pDailySalesLimit
                    new QueryParamML(ParamTypeML.Int32, (info.Statutory.ESI_PFApplicable? 1 : 0)),//@pESI_PFApplicable
                    new QueryParamML(ParamTypeML.Int32, 0),//@pAccessForPOS
                    new QueryParamML(ParamTypeML.Guid, info.Commercial.DiscountCategory.id),//@pDiscountCategory
                    new QueryParamML(ParamTypeML.Int32, info.Commercial.PriceCategoryBasedOn.GetHashCode()),//@pPriceCategoryBasedOn
                    new QueryParamML(ParamTypeML.Int32, info.Commercial.DiscountCategoryBasedOn.GetHashCode()),//@pDiscountCategoryBasedOn
                    new QueryParamML(ParamTypeML.Int32, (info.Commercial.AllowSalesReturn?1:0)),//@pAllowSalesReturn
                    new QueryParamML(ParamTypeML.Guid, info.Basic.PrimaryBranch.id),//@pPrimaryBranch
                    new QueryParamML(ParamTypeML.Guid, info.Commercial.CommissionTemplate.id),//@pCommissionTemplate
                    new QueryParamML(ParamTypeML.Double, info.Commercial.CommissionRate),//@pCommissionRate
                    new QueryParamML(ParamTypeML.Int32, info.Commercial.CommissionType.GetHashCode()),//@pCommissionType
                    new QueryParamML(ParamTypeML.Guid, info.Commercial.CashDiscount.id),//@pCashDiscount
                    new QueryParamML(ParamTypeML.Int32, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),//@pApprovalStatus
                    new QueryParamML(ParamTypeML.Int32, (info.MultiCurrency?1:0)),//@pMultiCurrency
                    new QueryParamML(ParamTypeML.Guid, info.Basic.Priority.id),//@pPriority
                    new QueryParamML(ParamTypeML.Int32, info.Commercial.RatePolicy.GetHashCode()),//@pRatePolicy
                    new QueryParamML(ParamTypeML.Int32, (info.Commercial.SkipBillToBillOS?1:0)),//@pSkipBillToBillOS
                    new QueryParamML(ParamTypeML.Int32, (info.Commercial.BankGuaranteeApplicable?1:0)),//@pBankGuaranteeApplicable
                    new QueryParamML(ParamTypeML.Guid, info.Commercial.Bank.id),//@pBank
                    new QueryParamML(ParamTypeML.Double, info.Commercial.GuaranteeAmount),//@pGuaranteeAmount
                    new QueryParamML(ParamTypeML.DateTime, info.Commercial.ExpiryDate),//@pExpiryDate
                    new QueryParamML(ParamTypeML.Guid, null),//@pParentSignatureID
                    new QueryParamML(ParamTypeML.String, info.Statutory.GSTIN),//@pGSTIN
                    new QueryParamML(ParamTypeML.DateTime, info.Statutory.GSTEffectiveFrom),//@pGSTEffectiveFrom
                    new QueryParamML(ParamTypeML.Int32, info.Statutory.GSTCategory.GetHashCode()),//@pGSTCategory
                    new QueryParamML(ParamTypeML.Double, info.Statutory.Distance),//@pDistance
                    new QueryParamML(ParamTypeML.Guid, info.Commercial.PartyBank.id),//@pPartyBankID
                    new QueryParamML(ParamTypeML.Int32, (info.OnWatch?1:0)),//@pOnWatch
                    new QueryParamML(ParamTypeML.Double, (info.Basic.DelAddress.Longitude.ToDouble())),//@pDelLongitude
                    new QueryParamML(ParamTypeML.Double, (info.Basic.DelAddress.Latitude.ToDouble())),//@pDelLatitude
                    new QueryParamML(ParamTypeML.Int32, info.Commercial.CreditDaysBasedOn.GetHashCode()),//@pCreditDaysBasedOn
                    new QueryParamML(ParamTypeML.Binary, Convert.FromBase64String(LANRERIAConvert.ToString(info.BPImage)))//@pPartyImage
                    ));

                // Writes the extended personal and POS details under the same partner ID. The POS
                // card type's name is sent in the card number parameter, and the CIN number is
                // taken from the Statutory section.
                sdL.Add(new SetDataInfo(DatabaseType.MasterDB, LANRERIASetQuerySubType.SaveMstBPExtin,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),//@pID ,
                    new QueryParamML(ParamTypeML.String, info.POS.FatherName),//@pFatherName ,
                    new QueryParamML(ParamTypeML.Int32, info.POS.MaritalStatus.GetHashCode()),//@pMaritalStatus ,
                    new QueryParamML(ParamTypeML.Int32, info.POS.Gender.GetHashCode()),//@pGender ,
                    new QueryParamML(ParamTypeML.DateTime, info.POS.DateOfBirth),//@pDateOfBirth ,
                    new QueryParamML(ParamTypeML.DateTime, info.POS.Anniversary),//@pAnniversary ,
                    new QueryParamML(ParamTypeML.Int32, info.POS.PreferredAddress.GetHashCode()),//@pPreferredAddress ,
                    new QueryParamML(ParamTypeML.Int32, info.POS.Occupation.GetHashCode()),//@pOccupation ,
                    new QueryParamML(ParamTypeML.String, info.POS.CompanyName),//@pCompanyName ,
                    new QueryParamML(ParamTypeML.Guid, info.POS.Nationality.id),//@pNationality ,
                    new QueryParamML(ParamTypeML.String, info.Statutory.CINNo),//@pCINNo ,
                    new QueryParamML(ParamTypeML.Int32, info.POS.ResidentStatus.GetHashCode()),//@pResidentStatus ,
                    new QueryParamML(ParamTypeML.Int32, info.POS.IDProof.GetHashCode()),//@pIDProof ,
                    new QueryParamML(ParamTypeML.Int32, info.POS.BodyCurve.GetHashCode()),//@pBodyCurve ,
                    new QueryParamML(ParamTypeML.Guid, info.POS.POSCardType.id),//@pPOSCardID ,
                    new QueryParamML(ParamTypeML.String, info.POS.POSCardType.name),//@pPOSCardNo,
                    new QueryParamML(ParamTypeML.String, info.POS.PaymentMode)//@pPaymentMode
                    ));

                // Division mapping uses a helper that also takes apiData, while branch and
                // currency go through SaveMapping. All three append to the same sdL list.
                SaveDivisionMapping(apiData, info.CommonInfo.ID.ToGuid(), LANRERIAMappingType.Division, info.Basic.UnderDivisionIDs, sdL);
                // The user's default branch comes from their data rights, and the masterData
                // variable is reused for this call's output.
                string defaultBranchID = LANRERIAWebServiceStaticData.GetUserDataRights(apiData, out masterData).DefaultBranchID;
                // The default branch is added only if it is a valid GUID and does not already
                // appear in the comma-separated string. Contains is a substring test on the whole
                // string. For example, "A" with default "B" becomes "A, B", while "A, B" stays
                // unchanged.
                if (defaultBranchID.IsValidGUID() && info.Basic.UnderBranchIDs.Contains(defaultBranchID) == false)
                    info.Basic.UnderBranchIDs += ", " + defaultBranchID;
                // The branch list, which may now include the user's default branch, is mapped as
                // one comma-separated string.
                SaveMapping(LANRERIAMappingType.Branch, info.CommonInfo.ID.ToGuid(), info.Basic.UnderBranchIDs, sdL);
                string baseCurrencyID = CompanyDivisionSetup.General.BaseCurrencyID;
                // Follows the same rule as branches. The company's base currency is appended with
                // ", " unless the CurrencyIDs string already contains it.
                if (baseCurrencyID.IsValidGUID() && info.Basic.CurrencyIDs.Contains(baseCurrencyID) == false)
                    info.Basic.CurrencyIDs += ", " + baseCurrencyID;
                SaveMapping(LANRERIAMappingType.Currency, info.CommonInfo.ID.ToGuid(), info.Basic.CurrencyIDs, sdL);
                // For an existing record, all contact persons of the party are deleted before the
                // list below is inserted. This way the stored set matches ContactPersonDetail. The
                // delete is skipped for new records.
                if (info.CommonInfo.NewMode == false)
                {
                    sdL.Add(new SetDataInfo(DatabaseType.MasterDB, LANRERIASetQuerySubType.DeleteMstBusinessPartnerCP,
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)//@pPartyID
                    ));
                }

                // Each contact person becomes one insert command keyed by its own ID and the party
                // ID. An empty list adds nothing, which on an edit leaves the party with no
                // contacts after the delete above. A null list throws inside the try and is
                // returned as ModuleError.
                foreach (LANRERIAWebContactPersonInfo cp in info.ContactPersonDetail)
                {
                    // IsDefault is passed as it is, with the Int32 type. The address fields mirror
                    // those of the main row.
                    sdL.Add(new SetDataInfo(DatabaseType.MasterDB, LANRERIASetQuerySubType.SaveMstBusinessPartnerCPNew,
                        new QueryParamML(ParamTypeML.Guid,cp.ID),//@pID ,
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),//@pPartyID ,
                        new QueryParamML(ParamTypeML.String,cp.Name),//@pContactPerson ,
                        new QueryParamML(ParamTypeML.String,cp.Designation),//@pDesignation ,
                        new QueryParamML(ParamTypeML.String,cp.Address.Address1),//@pAddress1 ,
                        new QueryParamML(ParamTypeML.String,cp.Address.Address2),//@pAddress2 ,
                        new QueryParamML(ParamTypeML.String,cp.Address.Address3),//@pAddress3 ,
                        new QueryParamML(ParamTypeML.Guid,cp.Address.City.id),//@pCity ,
                        new QueryParamML(ParamTypeML.Guid,cp.Address.State.id),//@pState ,
                        new QueryParamML(ParamTypeML.Guid,cp.Address.Country.id),//@pCountry ,
                        new QueryParamML(ParamTypeML.String,cp.Address.PIN),//@pPIN ,
                        new QueryParamML(ParamTypeML.String,cp.Address.Cell),//@pCell ,
                        new QueryParamML(ParamTypeML.String,cp.Address.Phone),//@pPhone ,
                        new QueryParamML(ParamTypeML.String,cp.Address.Fax),//@pFax ,
                        new QueryParamML(ParamTypeML.String,cp.Address.Email),//@pEmail ,
                        new QueryParamML(ParamTypeML.Int32,cp.IsDefault)//@pIsDefault 
                        ));
                }
                // A transaction GL update is added only when DisplayGLID is a valid GUID and
                // differs from the new GL id. For example, DisplayGLID X with GL Y adds one
                // command sending X as the old GL and Y as the new one. An invalid or equal
                // DisplayGLID adds none.
                if (info.DisplayGLID.IsValidGUID() && info.GL.id != info.DisplayGLID)
                {
                    sdL.Add(new SetDataInfo(DatabaseType.MasterDB, LANRERIASetQuerySubType.UpdatePartyGLInTransaction,
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),//@pPartyID
                        new QueryParamML(ParamTypeML.Guid, info.DisplayGLID),//@pOldGLID
                        new QueryParamML(ParamTypeML.Guid, info.GL.id)//@pNewGLID
                    ));
                }
                // The whole command list, along with CommonInfo and the authorization info, is
                // handed to SaveMaster. Its result becomes the method's result.
                s = LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info.CommonInfo, vai, sdL);
                // The follow-up steps run only when the master save reported Success.
                if (s.ReturnCode == LANRERIAServiceError.Success)
                {
                    // For an edited record only, the name, address, phone, cell and email are
                    // written to the central database. The value returned by this call is not
                    // assigned to s, so the method's result still reflects only SaveMaster.
                    if (info.CommonInfo.NewMode == false)
                        FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData,new SetDataInfo(DatabaseType.CentralDB, LANRERIASetQuerySubType.SaveCVEmpInfoInUserMaster, new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),//@pPartyID
                         new QueryParamML(ParamTypeML.String, info.CommonInfo.Name),//@pPartyName
                         new QueryParamML(ParamTypeML.String, info.Basic.Address.Address1),//@pAddress1
                         new QueryParamML(ParamTypeML.String, info.Basic.Address.Address2),//@pAddress2
                         new QueryParamML(ParamTypeML.String, info.Basic.Address.Address3),//@pAddress3
                         new QueryParamML(ParamTypeML.String, info.Basic.Address.Phone),//@pPhone
                         new QueryParamML(ParamTypeML.String, info.Basic.Address.Cell),//@pCell
                         new QueryParamML(ParamTypeML.String, info.Basic.Address.Email)//@pEmail
                         )));
                    // Clears the cached party info for this ID. This runs for both new and edited
                    // records whenever the save succeeded.
                    LANRERIAWebServiceStaticData.ClearPartyMasterInfo(info.CommonInfo.ID);
                }
                // Returns the SaveMaster result, whether it is Success or an error code.
                return s;
            }
            catch (Exception ex)
            {
                // Any exception thrown in the try is reduced to its message and returned as
                // ModuleError through the same ReturnWithQuery wrapper used for the earlier
                // masterData failures.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ModuleError, ex.Message));
            }
        }
    }
}
