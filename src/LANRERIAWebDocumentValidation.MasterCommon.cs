/*
 * Validates master records and a few documents before they are saved, and returns a
 * LANRERIAServiceRetObject whose ReturnCode is either ValidationPassed or an error with a message.
 * Most master validators first run MasterCommonValidation and stop at the first failure. Some then
 * add uniqueness checks, either through CheckDuplicate or through direct SQL lookups against the
 * database named in apiData.db_name. Document validators call DocumentCommonValidation instead,
 * and ValidateMaterialRequisition fills defaults into its input before that call. Several
 * validators write defaults or appended ID lists back into the input object, so callers see the
 * changed values after validation.
 */
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace SyreZa
{
    static partial class LANRERIAWebDocumentValidation
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal built by
        /// concatenation; for example O'Neil becomes O''Neil. Null is returned as null, and "'" +
        /// null + "'" concatenates to an empty literal in the queries below.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Fabric shrinkage documents get only the shared document checks; a failing result from
        /// them is returned unchanged.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateFabricShrinkage(APIExtendedData apiData, LANRERIAWebFabricShrinkage info)
        {
            LANRERIAServiceRetObject retObj = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;

            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// Spreading and cutting documents, like fabric shrinkage, get only the shared document
        /// checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateSpreadingCutting(APIExtendedData apiData, LANRERIAWebSpreadingCutting info)
        {
            LANRERIAServiceRetObject retObj = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;

            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// Shared first step for master validators. A null data object fails with InvalidInput. An
        /// object that is not an IFCAWebClass skips every check and passes. Any exception raised
        /// inside becomes an OperationFailed result carrying the exception message, so callers only
        /// ever inspect ReturnCode.
        /// </summary>
        internal static LANRERIAServiceRetObject MasterCommonValidation(APIExtendedData apiData, LANRERIAMenuMaster MasterType, object data)
        {
            try
            {
                {
                    if (data == null)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Invalid Input : Cannot cast in main class");
                    }


                    // Placeholder only: every path below either returns a result produced by the
                    // calls it makes or returns a fresh ValidationPassed.
                    LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Error");

                    IFCAWebClass dataObj = data as IFCAWebClass;
                    if (dataObj != null)
                    {
                        // Must run before IsValid because it changes the object passed in as data,
                        // so IsValid and the control checks see defaulted, cleaned values, and
                        // those changes stay on the object after validation.
                        dataObj.SetDefaultValuesAndCleanData();
                        retObj = dataObj.IsValid(MasterType);
                        if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                            return retObj;

                        // Control-level rules for this MasterType are checked against the values
                        // the object reports through GetControlValues, and only after its own
                        // IsValid has passed.
                        retObj = UIControlValidation(apiData, MasterType, dataObj.GetControlValues());
                        if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                            return retObj;
                    }

                    return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
                }
            }
            catch (System.Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, ex.Message);
            }
        }
        /// <summary>
        /// Requisition levels must have unique names. After the common checks, CheckDuplicate is
        /// asked about another record of this MasterType with the same Name, given this record's
        /// ID.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateManpowerRequisitionLevelMasterMaster(APIExtendedData apiData, LANRERIAWebManpowerRequisitionLevelMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;

            // The value is passed already quoted and escaped because CheckDuplicate pastes each
            // value into its condition text verbatim.
            retObj = CheckDuplicate(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID,
                new List<FieldNameValue>()
                {
                        new FieldNameValue("Name", "'" + EscapeSqlText(info.CommonInfo.Name) + "'"),

                });

            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;

            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);

        }




        /// <summary>
        /// Admin expense masters need only the common master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateAdminExpensesMaster(APIExtendedData apiData, LANRERIAWebAdminExpensesMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);

        }

        /// <summary>
        /// Fills defaults into the requisition first, then runs the shared document checks, then
        /// defaults the narration, then validates each detail row. The first failure at any stage
        /// is returned.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMaterialRequisition(APIExtendedData apiData, LANRERIAWebMaterialRequisitionInfo info)
        {
            string retMessage = "";

            // Both setups load before the input is touched; a non-blank retMessage from either one
            // aborts with OperationFailed carrying that message.
            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out retMessage);
            if (!string.IsNullOrWhiteSpace(retMessage))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, retMessage);


            FCANDocumentSetupForUse docSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out retMessage);
            if (!string.IsNullOrWhiteSpace(retMessage))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, retMessage);


            LANRERIADocumentProperty MenuItemProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            // A zero conversion rate is treated as unset and replaced by 1.
            if (info.ConvRate == 0)
            {
                info.ConvRate = 1;
            }

            // A currency id that is not a valid GUID, for example a blank one, falls back to the
            // base currency from the company division setup.
            if (!LANRERIAValidateData.IsValidGUID(info.Currency.id))
            {
                info.Currency.id = setup.General.BaseCurrencyID;
            }
            // The consolidation conversion rate is looked up for the voucher date, which is parsed
            // from its string form.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.VDate), out retMessage);

            // NewMode is recomputed by SetNewMode from the voucher type and ID and written back
            // onto the input.
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out retMessage);

            // A blank reference number defaults to the voucher's combined number.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo))
            {
                info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            }

            // A reference date that parses to DBMinimumDate is treated as missing and takes the
            // voucher date.
            if (LANRERIAConvert.ToDateTimeFromString(info.CommonInfo.ReferenceDate) == LANRERIAConvert.DBMinimumDate)
            {
                info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;
            }


            // The shared checks run only after the defaults above are filled in, so they validate
            // the defaulted values.
            LANRERIAServiceRetObject retObj = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;

            // The narration is defaulted only once the shared checks have passed, using the
            // numbering setup and the document setup's DefaultNarration.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
            {
                info.CommonInfo.Narration = info.GetDefaultNarration(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.CommonInfo.VType, out retMessage)), docSetup.DefaultNarration);
            }

            // Rows are numbered from 1 in list order; with three rows the sequences are 1, 2 and
            // 3. The first row that fails stops the loop, and its result is returned.
            int ClickedRowSequence = 0;
            foreach (LANRERIAWebDocItemDetail detail in info.Detail)
            {
                ClickedRowSequence++;

                // A fresh input is built for each row from the header CommonInfo. It also carries
                // the whole detail list, so row checks can see the other rows. Godown, brand,
                // currency and party come from the header; the currency is the one possibly
                // defaulted above.
                LANRERIAValidateItemDetailInput validateInfo = new LANRERIAValidateItemDetailInput(info.CommonInfo);
                validateInfo.Detail = detail;
                validateInfo.ListDetail = info.Detail;
                validateInfo.IsGridEdit = false;
                validateInfo.ClickedRowSequence = ClickedRowSequence;
                validateInfo.InvType = InvoiceType.Default;
                validateInfo.MakeTo = LANRERIAMakeTo.Default;
                validateInfo.CounterProperty = null;
                validateInfo.GodownID = info.Godown.id;
                validateInfo.BrandID = info.Brand.id;
                validateInfo.CurrencyID = info.Currency.id;
                validateInfo.PartyID = info.Party.id;
                retObj = FWDataFunctions.ValidateItemDetailInput(apiData, validateInfo);
                if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                    return retObj;
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }


        /// <summary>
        /// GL attribute masters need only the common master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateGLAttributeMaster(APIExtendedData apiData, LANRERIAWebGLAttributeMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// Item attribute masters need only the common master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateItemAttributeMaster(APIExtendedData apiData, LANRERIAWebItemAttributeMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// Brand masters need only the common master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateBrandMaster(APIExtendedData apiData, LANRERIAWebBrandMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }


        /// <summary>
        /// UPC masters need only the common master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateUPCMaster(APIExtendedData apiData, LANRERIAWebItemUPCInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }


        /// <summary>
        /// Sub-item detail masters need only the common master checks, run with the detail's own
        /// MasterType.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateSubItemMaster(APIExtendedData apiData, LANRERIAWebItemSubMasterInfo.LANRERIAWebItemSubMasterDetail info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// PartyID scopes the uniqueness rule. A sub-party may reuse a Name or IDName under another
        /// party, but the Name and IDName pair must be unique within one party.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateSubPartyMaster(APIExtendedData apiData, string PartyID, LANRERIAWebBusinessPartnerSubMasterInfo.LANRERIAWebBusinessPartnerSubMasterDetailInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            string retMessage = "";
            // The query leaves out the record's own ID, so re-saving an existing sub-party does
            // not match itself. All four values are escaped before being quoted into the text.
            DataSet dataSet = FWDataFunctions.GetMiscData("Select ID From MstBusinessPartnerSub  Where PartyID = '" + EscapeSqlText(PartyID) + "' And Name = '" + EscapeSqlText(info.CommonInfo.Name) + "' And IDName = '" + EscapeSqlText(info.IDName) + "' And ID <> '" + EscapeSqlText(info.CommonInfo.ID) + "'", apiData.db_name, out retMessage);
            // A data set that passes the validity check is taken to mean another sub-party already
            // holds this Name and IDName pair.
            if (!LANRERIAValidateData.IsNotValidDataSet(dataSet))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Subparty Name and IDName combination already exist for the Party");
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        internal static LANRERIAServiceRetObject ValidateBranchUDFMaster(APIExtendedData apiData, LANRERIAWebBranchUDFMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// Sub-ledger names must be unique within the ledger given by LedgerID, not counting the
        /// record being saved.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateSubLedgerMaster(APIExtendedData apiData, LANRERIAWebSubLedgerMasterInfo.LANRERIAWebSubLedgerMasterDetailInfo info, string LedgerID)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;



            DataSet dataSet;
            string retMessage;
            // The own ID is normalised through ToGuid before it goes into the query, while GLID
            // and name go through EscapeSqlText.
            dataSet = FWDataFunctions.GetMiscData("select * from MstSubLedger where GLID = '" + EscapeSqlText(LedgerID) + "' and name = '" + EscapeSqlText(info.CommonInfo.Name) + "' and ID <> '" + LANRERIAConvert.ToGuid(info.CommonInfo.ID) + "'", apiData.db_name, out retMessage);
            if (LANRERIAValidateData.IsValidDataSet(dataSet)) 

            {
                // A valid data set alone is not treated as a clash; the first table must actually
                // contain at least one row.
                if (dataSet.Tables[0]!=null&&dataSet.Tables[0].Rows.Count>0)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "SubLedger :" + info.CommonInfo.Name + " Already exists." );
                }
            }



            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        internal static LANRERIAServiceRetObject ValidateLedgerMaster(APIExtendedData apiData, LANRERIAWebLedgerMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// Retailers must have a unique Name and Code pair and a unique cell number, and the
        /// Accounts Receivable default ledger must be mapped.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateRetailerMaster(APIExtendedData apiData, LANRERIAWebRetailerMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;

            // Name and Code go into one call, so they are joined with And. A duplicate is reported
            // only when another retailer matches both. For example, Name Shop A with Code R01
            // passes if the existing record is Shop A with R02.
            retObj = CheckDuplicate(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID,
                new List<FieldNameValue>()
                {
                                new FieldNameValue("Name", "'" + EscapeSqlText(info.CommonInfo.Name) + "'"),
                                new FieldNameValue("Code", "'" + EscapeSqlText(info.CommonInfo.Code.CombineVoucherNumber) + "'"),
                });

            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;

            // The cell number is checked on its own, so two retailers cannot share a CellNo
            // whatever their names and codes.
            retObj = CheckDuplicate(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID,
                new List<FieldNameValue>()
                {
                                new FieldNameValue("CellNo", "'" + EscapeSqlText(info.Address.Cell) + "'"),
                });

            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;

            string retMessage = "";
            // An unmapped Accounts Receivable ledger converts to Guid.Empty, and the save is
            // refused.
            LANRERIALedger defLedger = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, LANRERIADefaultLedger.AccountsReceiveable, out retMessage);
            if (LANRERIAConvert.ToGuid(defLedger.Ledger.id) == Guid.Empty)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Accounts Receivable not mapped in default accounts");
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// Builds an And-joined condition from the field list and hands it, together with the list
        /// table name, the MasterType hash code, CurrentMasterID and ColumnName, to the
        /// SelectForDuplicate query. Only a positive RecCount in the result fails. Each
        /// FieldNameValue value is inserted as raw SQL, so string values must arrive quoted and
        /// escaped. The condition text is appended verbatim and needs its own leading " And ". With
        /// isCompanyDB the query runs against the company database instead of apiData.db_name.
        /// </summary>
        internal static LANRERIAServiceRetObject CheckDuplicate(APIExtendedData apiData, LANRERIAMenuMaster MasterType, string CurrentMasterID, List<FieldNameValue> lstFieldNameValue, string condition = "", string ColumnName = "ID", bool isCompanyDB = false)
        {
            // A master type that has no list table skips the check and passes.
            string tableName = LANRERIAQueryUtility.GetTableName(MasterType, LANRERIARetrievalInfoType.List);
            if (string.IsNullOrWhiteSpace(tableName))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
            }

            // Trace: fields Name with value 'A' and Code with value 'B' plus an empty condition
            // give " And Name = 'A' And Code = 'B'".
            StringBuilder condi = new StringBuilder(string.Empty);
            foreach (FieldNameValue script in lstFieldNameValue)
            {
                condi.Append(" And " + script.name + " = " + script.value);
            }
            condi.Append(condition);

            string dbName = apiData.db_name;
            if (isCompanyDB)
            {
                dbName = LANRERIAWebServerConfiguration.GetCompanyDBName(null);
            }

            string retMessage = string.Empty;
            DataSet dataSet = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectForDuplicate, dbName, new object[] { tableName, MasterType.GetHashCode(), CurrentMasterID, condi.ToString(), ColumnName }, false, out retMessage);

            // A query error message aborts with OperationFailed carrying that message, before the
            // data set is read.
            if (!string.IsNullOrWhiteSpace(retMessage))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, retMessage);
            }

            // No usable data set, or a RecCount of zero or less, passes. The short-circuit keeps
            // Rows[0] from being read when there is no usable data set.
            if (LANRERIAValidateData.IsNotValidDataSet(dataSet) || LANRERIAConvert.ToInt32(dataSet.Tables[0].Rows[0]["RecCount"]) <= 0)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Duplicate Record Exist");
        }

        /// <summary>
        /// Checks business partners. Name and IDName together must be unique. When divisions apply,
        /// division membership is completed. The base currency is added for multi-currency
        /// partners. A PAN is required under TDS, and CRM POS customers need a unique cell number.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateBusinessPartnerMaster(APIExtendedData apiData, LANRERIAWebBusinessPartnerMasterInfo info)
        {
            string retMessage = string.Empty;
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;

            FCANCompanyInfo cInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out retMessage);
            if (!string.IsNullOrWhiteSpace(retMessage))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, retMessage);

            // Name and IDName are joined with And, so a partner is a duplicate only when both
            // match another record.
            retObj = CheckDuplicate(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID,
            new List<FieldNameValue>()
            {
                        new FieldNameValue("Name", "'" + EscapeSqlText(info.CommonInfo.Name) + "'"),
                        new FieldNameValue("IDName", "'" + EscapeSqlText(info.IDName) + "'"),
            });

            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;

            // When divisions apply, the current division and then the combined default division
            // are appended to the comma-separated UnderDivisionIDs if missing. An empty list first
            // gets the current division id, then a comma and the combined division id.
            if (cInfo.DivisionApplicable)
            {
                // Contains is a substring test on the whole comma-separated string, not a
                // comparison per item.
                if (!info.Basic.UnderDivisionIDs.Contains(apiData.division_id))
                {
                    if (!string.IsNullOrWhiteSpace(info.Basic.UnderDivisionIDs))
                    {
                        info.Basic.UnderDivisionIDs += ",";
                    }

                    info.Basic.UnderDivisionIDs += apiData.division_id;
                }

                if (!info.Basic.UnderDivisionIDs.Contains(LANRERIAGuidConstants.DefCombinedDivisionID.ToString()))
                {
                    if (!string.IsNullOrWhiteSpace(info.Basic.UnderDivisionIDs))
                    {
                        info.Basic.UnderDivisionIDs += ",";
                    }

                    info.Basic.UnderDivisionIDs += LANRERIAGuidConstants.DefCombinedDivisionID.ToString();
                }

                if (string.IsNullOrWhiteSpace(info.Basic.UnderDivisionIDs))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, LANRERIAResourceUtility.GetStringValue("MsgPleaseSelectAtleastOneDivision"));
                }
            }

            FCANCompanyDivisionSetup setup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out retMessage);
            if (!string.IsNullOrWhiteSpace(retMessage))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, retMessage);

            // The base currency is appended to CurrencyIDs only when all three hold: the partner
            // is marked multi-currency, the setup allows multiple currencies, and the partner type
            // is not Player. A comma is added only when the list already has content.
            if (info.MultiCurrency && setup.General.MultipleCurrency == LANRERIAYesNo.Yes && info.Type != BusinessPartnerRegistrationType.Player)
            {
                if (!info.Basic.CurrencyIDs.Contains(setup.General.BaseCurrencyID))
                {
                    if (!string.IsNullOrWhiteSpace(info.Basic.CurrencyIDs))
                    {
                        info.Basic.CurrencyIDs += ",";
                    }

                    info.Basic.CurrencyIDs += setup.General.BaseCurrencyID;
                }

                if (string.IsNullOrWhiteSpace(info.Basic.CurrencyIDs))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, LANRERIAResourceUtility.GetStringValue("MsgPleaseSelectAtleastOneCurrency"));
                }


            }


            // A PAN number is required only when TDS is enabled both in the finance setup and on
            // the partner, and the partner is not a Player.
            if (info.Type != BusinessPartnerRegistrationType.Player && setup.Finance.TDSApplicable == LANRERIAYesNo.Yes && info.Statutory.TDSApplicable)
            {
                if (string.IsNullOrWhiteSpace(info.Statutory.PANNo))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "PAN No cannot be left blank");
                }
            }


            // Only CRM POS customers get the cell-number uniqueness check, and only when a cell
            // number is given. The record's ID is passed to the query along with the cell number.
            if (info.CommonInfo.MasterType == LANRERIAMenuMaster.CRMPOSCustomerMaster)
            {
                if (!string.IsNullOrWhiteSpace(info.Basic.Address.Cell))
                {
                    DataSet dataSet = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectIsCellNoUniqueINCRMPos, apiData.db_name, new object[] { info.Basic.Address.Cell,info.CommonInfo.ID },false, out retMessage);
                    if (!string.IsNullOrWhiteSpace(retMessage))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, retMessage);
                    }

                    // Any returned row counts as another customer already using this cell number.
                    if (!LANRERIAValidateData.IsNotValidDataSet(dataSet))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, LANRERIAResourceUtility.GetStringValue("MsgCellNoNotUnique"));
                    }

                }
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// Sales team masters need only the common master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateSalesTeamMaster(APIExtendedData apiData, LANRERIAWebSalesTeamMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// Rate masters need only the common master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateRateMaster(APIExtendedData apiData, LANRERIAWebRateMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// Item masters may need a unique name or code, depending on setup. Existing items cannot
        /// switch sub-item mode against their stock history.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateItemMaster(APIExtendedData apiData, LANRERIAWebItemMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            string retMessage;
            // The field that must be unique comes from the document setup's
            // ItemUniqueValidationBasedOn; any value other than ItemName or ItemCode skips the
            // uniqueness check.
            LANRERIAUniqueCreationBasedOn uniqueCheck = (LANRERIAUniqueCreationBasedOn)LANRERIAConvert.ToInt32(LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.MasterType, out retMessage).ItemUniqueValidationBasedOn);

            if (uniqueCheck == LANRERIAUniqueCreationBasedOn.ItemName)
            {
                retObj = CheckDuplicate(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID,
                    new List<FieldNameValue>()
                    {
                        new FieldNameValue("Name", "'" + EscapeSqlText(info.CommonInfo.Name) + "'"),
                    });
                // Any non-pass from CheckDuplicate, including a query failure, is reported as a
                // uniqueness violation with this fixed message.
                if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "MsgUniqueCriterionViolation for ItemName");
                }
            }
            else if (uniqueCheck == LANRERIAUniqueCreationBasedOn.ItemCode)
            {
                retObj = CheckDuplicate(apiData, info.CommonInfo.MasterType, info.CommonInfo.ID,
                   new List<FieldNameValue>()
                   {
                        new FieldNameValue("Code", "'" + EscapeSqlText(info.CommonInfo.Code.CombineVoucherNumber) + "'"),
                   });
                if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "MsgUniqueCriterionViolation for ItemCode");
                }
            }


            // Applies only to items that already exist, whose stored SubItem flag can be compared
            // with the requested one.
            if (!info.CommonInfo.NewMode)
            {
                bool bSubItem = false;
                DataSet dataSetSubItem = FWDataFunctions.GetMiscData("Select SubItem From MstItem Where ID = '" + EscapeSqlText(info.CommonInfo.ID) + "'", apiData.db_name, out retMessage);
                if (!LANRERIAValidateData.IsNotValidDataSet(dataSetSubItem))
                {
                    // A stored SubItem of 1 means sub-items were on; any other value counts as
                    // off.
                    bSubItem = LANRERIAConvert.ToInt32(dataSetSubItem.Tables[0].Rows[0]["SubItem"]) == 1;
                    if (info.Properties.SubItemApplicable != bSubItem)
                    {
                        // Turning sub-items off is blocked if any stock transaction for the item
                        // has a SubItemID; turning them on is blocked if any has none. Example:
                        // stored 1, requested false, one EtStockTransFile row with a SubItemID,
                        // and the save fails.
                        if (!info.Properties.SubItemApplicable)
                        {
                            string SqlCmd = " Select Top 1 * from EtStockTransFile where ItemID ='" + LANRERIAConvert.ToGuid(info.CommonInfo.ID) + "'  and SubItemID is not null ";
                            DataSet dataset = FWDataFunctions.GetMiscData(SqlCmd, apiData.db_name, out retMessage);
                            if (!LANRERIAValidateData.IsNotValidDataSet(dataset))
                            {
                                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Transation Exist With Subitem cannot off subitem");
                            }
                        }
                        else
                        {
                            DataSet dataSetSubItems = FWDataFunctions.GetMiscData("Select * from EtStockTransFile where ItemID ='" + LANRERIAConvert.ToGuid(info.CommonInfo.ID) + "' and SubItemID is null", apiData.db_name, out retMessage);
                            if (!LANRERIAValidateData.IsNotValidDataSet(dataSetSubItems))
                            {
                                return new LANRERIAServiceRetObject(LANRERIAServiceError.OperationFailed, "Transation Exist without SubItem cannot on subitem");
                            }

                        }
                    }
                }
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// Division masters need only the common master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateDivisionMaster(APIExtendedData apiData, LANRERIAWebDivisionMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// Machine masters need only the common master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMachineMaster(APIExtendedData apiData, LANRERIAWebMachineMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// Production routing masters need only the common master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateProductionRoutingMaster(APIExtendedData apiData, LANRERIAWebProductionRoutingMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// Production line masters need only the common master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateProductionLineMaster(APIExtendedData apiData, LANRERIAWebProductionLineMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// The master type is fixed to FinishProductionProcessFlowMaster here instead of being read
        /// from the input.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateFinishProductionProcessFlowMaster(APIExtendedData apiData, LANRERIAWebFinishProductionProcessFlowMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, LANRERIAMenuMaster.FinishProductionProcessFlowMaster, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// Machine maintenance plan masters need only the common master checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMachineMaintenancePlanMaster(APIExtendedData apiData, LANRERIAWebMachineMaintenancePlanMasterInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, info.CommonInfo.MasterType, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }

        /// <summary>
        /// As with the process flow validator, the master type is fixed, here to DistributionList.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateDistributionList(APIExtendedData apiData, LANRERIADistributionListInfo info)
        {
            LANRERIAServiceRetObject retObj = MasterCommonValidation(apiData, LANRERIAMenuMaster.DistributionList, info);
            if (retObj.ReturnCode != LANRERIAServiceError.ValidationPassed)
                return retObj;


            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidationPassed);
        }
    }
}
