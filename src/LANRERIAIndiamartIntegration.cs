using DevExpress.Utils;
using Integration;
using static Integration.IndiamartIntegration;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using TransactionManagement;

namespace SyreZa
{
    static class LANRERIAIndiamartIntegration
    {
        /// <summary>
        /// Loads the marketplace settings in two JSON steps: the integration config record first,
        /// then the IntegrationSetup parsed from its config_value. Returns null with a numbered
        /// message identifying the step that failed.
        /// </summary>
        private static IntegrationSetup GetSetup(APIExtendedData apiData, out string strError)
        {
            strError = "";

            LANRERIAIntUtility.LANRERIAServiceRetObject ret = FWConfigurationFunction.Display_Integration_Config(apiData, "", "", AbIntegrationType.Indiamart);
            if ((ret == null) || (ret.ReturnCode != (int)LANRERIAIntUtility.LANRERIAServiceError.NONE))
            {
                strError = "Integration_Config not found 1";
                return null;
            }

            LANRERIAIntUtility.LANRERIAIntegrationConfigResponse config = LANRERIAIntUtility.LANRERIAConvert.JsonToClass(typeof(LANRERIAIntUtility.LANRERIAIntegrationConfigResponse), ret.JsonDataTable) as LANRERIAIntUtility.LANRERIAIntegrationConfigResponse;

            if (config == null)
            {
                strError = "Integration_Config not found 2";
                return null;
            }


            IntegrationSetup setup = LANRERIAIntUtility.LANRERIAConvert.JsonToClass(typeof(IntegrationSetup), config.config_value) as IntegrationSetup;
            if (setup == null)
            {
                strError = "Integration_Config not found 3";
                return null;
            }
            return setup;
        }
        /// <summary>
        /// Writes only when the log file already exists; otherwise logging does nothing.
        /// </summary>
        private static void Log(string message)
        {
            string logFilePath = @"E:\abc.txt";
            if (!System.IO.File.Exists(logFilePath))
                return;
            System.IO.File.AppendAllText(logFilePath, message + Environment.NewLine);
        }

        /// <summary>
        /// Imports marketplace leads for from_date to to_date as sales enquiries for branch
        /// location_id. Rows already imported are skipped. Any exception ends the import with
        /// ERR_DATABASE and the exception message, and enquiries already saved stay saved.
        /// </summary>
        internal static LANRERIAIntUtility.LANRERIAServiceRetObject SaveLead(APIExtendedData apiData, string location_id, string from_date, string to_date)
        {
            string strError = "";

            try
            {
                Log("Step 1: location_id: " + location_id + ", company_id: " + apiData.company_id + ", division_id: " + apiData.division_id + ", db_name: " + apiData.db_name + ", from_date: " + from_date + ", to_date: " + to_date);

                IntegrationSetup setup = GetSetup(apiData, out strError);

                // A non-empty strError is the signal that GetSetup failed; setup is null in that
                // case and must not be used.
                if (!string.IsNullOrWhiteSpace(strError))
                {
                    return new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.ERR_DATABASE, strError);
                }

                IntegrationRetObject dRet = Integration.IndiamartIntegration.SaveLead(setup, from_date, to_date);


                // A null or unsuccessful result from the marketplace call is passed straight back
                // to the caller before any row is processed.
                if ((dRet == null) || (dRet.ReturnCode != EnumErrorCode.Success))
                {
                    return FWDataFunctions.ReturnFromIntegration(dRet);
                }

                //
                //  Save lead

                dynamic result = LANRERIAIntUtility.LANRERIAConvert.JsonToDynamicObject(dRet.Message);

                DataTable dt = new DataTable();
                // rSave starts as an error object, and ReturnOK at the end produces the success
                // result. Failures are reported only through JsonDataTable.
                LANRERIAIntUtility.LANRERIAServiceRetObject rSave = new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.ERR_DATABASE, "Error");
                Log("Response: " + dRet.Message);

                //  Get Source
                string from_source_id = "";
                // The source id is looked up once for all rows. If no MstCommon entry matches the
                // name pattern, from_source_id stays empty and every enquiry is saved with a blank
                // SourceOfLead.
                DataSet dsSource = FWDataFunctions.GetMiscData("select id from MstCommon " +
                                    $" where MasterType = {LANRERIAIntUtility.LANRERIAMenuMaster.integration_source.GetHashCode()} and name like '%india%mart'", apiData.db_name, out strError, true);

                if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(dsSource))
                {
                    from_source_id = LANRERIAIntUtility.LANRERIAConvert.ToString(dsSource.Tables[0].Rows[0]["id"]);
                }

                // Version 1 = Lead 
                if (setup.version == AbIndiamartAPIVersion.Version1.GetHashCode())
                {
                    foreach (dynamic row in result.RESPONSE)
                    {
                        LANRERIAIntUtility.LANRERIAWebEnquiryInfo enquiryInfo = new LANRERIAIntUtility.LANRERIAWebEnquiryInfo();

                        // A lead is skipped when an EtEnquiry row already carries its
                        // UNIQUE_QUERY_ID under the source name 'Indiamart', so re-running the
                        // import over an overlapping date range does not create duplicates. The
                        // same literal is written to from_source_name below and must match this
                        // filter.
                        DataSet dsTest = FWDataFunctions.GetMiscData("select id from EtEnquiry " +
                            $" where from_source_name = 'Indiamart' and from_source_id = '{(LANRERIAIntUtility.LANRERIAConvert.ToString(row.UNIQUE_QUERY_ID) ?? "").Replace("'", "''")}'", apiData.db_name, out strError);

                        if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(dsTest))
                        {
                            //Add
                            enquiryInfo.CommonInfo.ID = Guid.NewGuid().ToString();
                            enquiryInfo.CommonInfo.NewMode = true;
                        }
                        else
                        {
                            continue;
                        }

                        enquiryInfo.from_source_id = LANRERIAIntUtility.LANRERIAConvert.ToString(row.UNIQUE_QUERY_ID);
                        enquiryInfo.from_source_name = "Indiamart";
                        // The cast to DateTime throws if GetDate yields null, and the outer catch
                        // then aborts the whole import, not just this row.
                        enquiryInfo.CommonInfo.VDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString((DateTime)Integration.IndiamartIntegration.GetDate(LANRERIAIntUtility.LANRERIAConvert.ToString(row.QUERY_TIME)));
                        // Narration is capped at 490 characters.
                        enquiryInfo.CommonInfo.Narration = LANRERIAIntUtility.LANRERIAConvert.LeftString(LANRERIAIntUtility.LANRERIAConvert.ToString(row.QUERY_PRODUCT_NAME), 490);
                        enquiryInfo.CommonInfo.Branch.id = location_id;
                        enquiryInfo.CommonInfo.VNo = new LANRERIAIntUtility.LANRERIAWebVoucherNumberInfo();
                        enquiryInfo.CommonInfo.VType = LANRERIAIntUtility.LANRERIAMenuMaster.sales_enquiry;
                        enquiryInfo.CommonInfo.Division.id = apiData.division_id;
                        enquiryInfo.Party_Name = LANRERIAIntUtility.LANRERIAConvert.ToString(row.SENDER_NAME);
                        enquiryInfo.Address1 = LANRERIAIntUtility.LANRERIAConvert.ToString(row.SENDER_ADDRESS);
                        enquiryInfo.Email = LANRERIAIntUtility.LANRERIAConvert.ToString(row.SENDER_EMAIL);

                        // Only the last 10 characters of the sender mobile are kept, so
                        // "+91-9876543210" becomes "9876543210". The prospect lookup below matches
                        // on this trimmed value.
                        enquiryInfo.MobileNo = LANRERIAIntUtility.LANRERIAConvert.RightString(LANRERIAIntUtility.LANRERIAConvert.ToString(row.SENDER_MOBILE), 10);
                        enquiryInfo.State.id = FWImportFunction.GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.state, LANRERIAIntUtility.LANRERIAConvert.ToString(row.SENDER_STATE), out strError);
                        enquiryInfo.City.id = FWImportFunction.GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.city, LANRERIAIntUtility.LANRERIAConvert.ToString(row.SENDER_CITY), out strError);

                        // Prospect matching and creation happen only when a mobile number is
                        // present; otherwise the enquiry is saved with no prospective customer.
                        if (!string.IsNullOrWhiteSpace(enquiryInfo.MobileNo))
                        {
                            dsTest = FWDataFunctions.GetMiscData("select id from MstBusinessPartner " +
                                $" where MasterType = {LANRERIAIntUtility.LANRERIAMenuMaster.prospective_customer.GetHashCode()} and PhoneNo = '{enquiryInfo.MobileNo.Replace("'", "''")}'", apiData.db_name, out strError, true);
                            // When several prospects share the phone number, the first returned
                            // row is used.
                            if (!LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(dsTest))
                            {
                                enquiryInfo.ProspectCustomer.id = LANRERIAIntUtility.LANRERIAConvert.ToString(dsTest.Tables[0].Rows[0]["id"]);
                            }
                            else
                            {
                                // create prospect
                                LANRERIAIntUtility.LANRERIAWebBusinessPartnerMasterInfo partnerInfo = new LANRERIAIntUtility.LANRERIAWebBusinessPartnerMasterInfo();
                                partnerInfo.Type = LANRERIAIntUtility.LANRERIABusinessPartnerType.prospective_customer;
                                partnerInfo.CommonInfo.ID = Guid.NewGuid().ToString();
                                partnerInfo.CommonInfo.FLName = LANRERIAIntUtility.LANRERIAConvert.ToString(row.SENDER_NAME);
                                partnerInfo.CommonInfo.Inactive = false;
                                partnerInfo.CommonInfo.MasterType = LANRERIAIntUtility.LANRERIAMenuMaster.prospective_customer;
                                partnerInfo.CommonInfo.Name = LANRERIAIntUtility.LANRERIAConvert.ToString(row.SENDER_NAME);
                                partnerInfo.CommonInfo.NewMode = true;

                                partnerInfo.Basic.Address.Address1 = LANRERIAIntUtility.LANRERIAConvert.ToString(row.SENDER_ADDRESS);
                                partnerInfo.Basic.Address.City.id = enquiryInfo.City.id;
                                partnerInfo.Basic.Address.State.id = enquiryInfo.State.id;
                                partnerInfo.Basic.Address.Phone = enquiryInfo.MobileNo;
                                partnerInfo.Basic.Address.Email = enquiryInfo.Email;
                                partnerInfo.Basic.FirmType = LANRERIAIntUtility.LANRERIAFirmType.Individual;

                                // A failed prospect save does not stop the enquiry; it is logged
                                // and the enquiry is saved with no prospective customer.
                                LANRERIAIntUtility.LANRERIAServiceRetObject rProspect = FWSaveDisplayMasterFunction.SaveUpdate_BusinessPartner(apiData, partnerInfo);

                                if (rProspect.ReturnCode == (int)LANRERIAIntUtility.LANRERIAServiceError.NONE)
                                {
                                    // The prospect id is the Guid assigned above, not a value
                                    // returned by the save.
                                    enquiryInfo.ProspectCustomer.id = partnerInfo.CommonInfo.ID;
                                }
                                else
                                {
                                    Log("Error in craeting prospect(" + enquiryInfo.MobileNo + "): " + rProspect.Message);
                                }
                            }
                        }

                        enquiryInfo.SourceOfLead.id = from_source_id;
                        enquiryInfo.TeamOwnership.id = apiData.user_id;
                        LANRERIAIntUtility.LANRERIAWebEnquiryDescriptionDetail descriptionDetail = new LANRERIAIntUtility.LANRERIAWebEnquiryDescriptionDetail();
                        descriptionDetail.Description = LANRERIAIntUtility.LANRERIAConvert.ToString(row.QUERY_MESSAGE);
                        descriptionDetail.ID = Guid.NewGuid().ToString();
                        descriptionDetail.ExpectedQty = 1;
                        descriptionDetail.ExpectedAmount = 0;
                        enquiryInfo.DescriptionDetail.Add(descriptionDetail);

                        LANRERIAIntUtility.LANRERIAServiceRetObject rEnquirySave = FWDataFunctions.SaveUpdate_Enquiry(apiData, enquiryInfo);

                        if (rEnquirySave.ReturnCode != (int)LANRERIAIntUtility.LANRERIAServiceError.NONE)
                        {
                            // Failed enquiry saves are collected in dt and returned as JSON, while
                            // the import continues with the remaining rows.
                            LANRERIAWebGenericFunction.AddInFail(dt, 0, enquiryInfo.SourceOfLead.id, rEnquirySave.Message);
                        }
                    }
                }
                else // Version 2 = Inquiry 
                {
                    // Version 2 rows are keyed by QUERY_ID and use different field names. The
                    // mobile number is not trimmed, no prospect is matched or created, and no
                    // description detail is added.
                    foreach (dynamic row in result)
                    {

                        LANRERIAIntUtility.LANRERIAWebEnquiryInfo enquiryInfo = new LANRERIAIntUtility.LANRERIAWebEnquiryInfo();

                        DataSet dsTest = FWDataFunctions.GetMiscData("select id from EtEnquiry " +
                            $" where from_source_name = 'Indiamart' and from_source_id = '{(LANRERIAIntUtility.LANRERIAConvert.ToString(row.QUERY_ID) ?? "").Replace("'", "''")}'", apiData.db_name, out strError);

                        if (LANRERIAIntUtility.LANRERIAValidateData.IsNotValidDataSet(dsTest))
                        {
                            //Add
                            enquiryInfo.CommonInfo.ID = Guid.NewGuid().ToString();
                            enquiryInfo.CommonInfo.NewMode = true;
                        }
                        else
                        {
                            continue;
                        }

                        enquiryInfo.from_source_id = LANRERIAIntUtility.LANRERIAConvert.ToString(row.QUERY_ID);
                        enquiryInfo.from_source_name = "Indiamart";
                        // As in Version 1, a null date from GetDate throws on the cast and ends
                        // the import through the catch.
                        enquiryInfo.CommonInfo.VDate = LANRERIAIntUtility.LANRERIAConvert.ToDateTimeString((DateTime)Integration.IndiamartIntegration.GetDate(LANRERIAIntUtility.LANRERIAConvert.ToString(row.DATE_RE)));
                        // Subject, product name and message are joined on separate lines, then the
                        // whole text is capped at 490 characters.
                        enquiryInfo.CommonInfo.Narration = LANRERIAIntUtility.LANRERIAConvert.LeftString(LANRERIAIntUtility.LANRERIAConvert.ToString(row.SUBJECT) + Environment.NewLine + LANRERIAIntUtility.LANRERIAConvert.ToString(row.PRODUCT_NAME) + Environment.NewLine + LANRERIAIntUtility.LANRERIAConvert.ToString(row.ENQ_MESSAGE), 490);

                        enquiryInfo.Party_Name = LANRERIAIntUtility.LANRERIAConvert.ToString(row.SENDERNAME);
                        enquiryInfo.Address1 = LANRERIAIntUtility.LANRERIAConvert.ToString(row.ENQ_ADDRESS);
                        enquiryInfo.Email = LANRERIAIntUtility.LANRERIAConvert.ToString(row.SENDEREMAIL);

                        enquiryInfo.MobileNo = LANRERIAIntUtility.LANRERIAConvert.ToString(row.MOB);
                        enquiryInfo.State.id = FWImportFunction.GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.state, LANRERIAIntUtility.LANRERIAConvert.ToString(row.ENQ_STATE), out strError);
                        enquiryInfo.City.id = FWImportFunction.GetID(apiData, LANRERIAIntUtility.LANRERIAMenuMaster.city, LANRERIAIntUtility.LANRERIAConvert.ToString(row.ENQ_CITY), out strError);
                        enquiryInfo.CommonInfo.Branch.id = location_id;
                        enquiryInfo.CommonInfo.VNo = new LANRERIAIntUtility.LANRERIAWebVoucherNumberInfo();
                        enquiryInfo.SourceOfLead.id = from_source_id;
                        enquiryInfo.TeamOwnership.id = apiData.user_id;

                        LANRERIAIntUtility.LANRERIAServiceRetObject rEnquirySave = FWDataFunctions.SaveUpdate_Enquiry(apiData, enquiryInfo);

                        if (rEnquirySave.ReturnCode != (int)LANRERIAIntUtility.LANRERIAServiceError.NONE)
                        {
                            LANRERIAWebGenericFunction.AddInFail(dt, 0, enquiryInfo.SourceOfLead.id, rEnquirySave.Message);
                        }

                    }

                }

                // JsonDataTable is set only when at least one save failed; a fully successful run
                // returns no table.
                if (dt.Rows.Count > 0)
                {
                    rSave.JsonDataTable = LANRERIAIntUtility.LANRERIAConvert.DataTableToJSon(dt);
                }

                return LANRERIAWebGenericFunction.ReturnOK(rSave);
            }
            catch (Exception ex)
            {
                return new LANRERIAIntUtility.LANRERIAServiceRetObject(LANRERIAIntUtility.LANRERIAServiceError.ERR_DATABASE, ex.Message);
            }
        }
    }
}
