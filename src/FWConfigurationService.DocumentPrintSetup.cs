/*
 * Service endpoints for configuration screens: an image gallery entry, user IP restrictions,
 * communication servers, logged-in sessions with license limits, support tickets, document print
 * formats and custom reports. Nearly every method follows one shape. It builds a DefaultError
 * result, resolves request data through APIExtendedData.GetExtendedData and returns that result if
 * the call yields null. It then either reads rows with LANRERIAWebDataUtility.GetData and maps
 * them into info objects serialized into JsonDataTable, or hands the work to
 * FWConfigurationFunction. A non-empty msg or a caught exception becomes a DefaultError result
 * carrying that text. Copying a print format reuses the display and save paths: it reads a format,
 * gives it a new ReportID and saves it.
 */
using static SyreZa.FCADBQueries;
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Script.Serialization;

namespace SyreZa
{
    public partial class FWConfigurationService : IFWConfigurationInterface
    {
        /// <summary>
        /// Loads one gallery record by ID from the database named in the caller's extended data and
        /// returns it as a single JSON object.
        /// </summary>
        public LANRERIAServiceRetObject Display_ImageGallaryConfiguration(string ID)
        {
            string msg = string.Empty;
            // retObj goes into GetExtendedData, so when that call returns null the caller gets
            // retObj exactly as it stands after the call, not a freshly built error.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "Error");
            try
            {
                APIExtendedData extenion_data;
                extenion_data = APIExtendedData.GetExtendedData(retObj);

                if (extenion_data == null)
                {
                    return retObj.ReturnWithQuery(); ;
                }

                // ID is the only query parameter; msg carries any data-layer error text and is
                // checked before the DataSet is looked at.
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayConImageGallery, extenion_data.db_name, new object[] { ID }, false, out msg);

                // The message is tested first so that a failed query with error text is reported
                // as that text rather than as "Data Not Exist".
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, msg).ReturnWithQuery();
                }
                // Here an empty result is an error, unlike Display_UserIPRestriction, where no
                // rows is a success with no data.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "Data Not Exist").ReturnWithQuery();
                }

                LANRERIAWebImageGallaryConfigurationInfo info = new LANRERIAWebImageGallaryConfigurationInfo();
                // Only the first row of the first table is read; any further rows returned for the
                // same ID are ignored.
                DataRow dr = ds.Tables[0].Rows[0];
                info.ID = ID;
                info.Date = LANRERIAConvert.ToDateTimeString(dr["NotificationDate"]);
                info.Subject = LANRERIAConvert.ToString(dr["Subject"]);
                info.UserTypes = LANRERIAConvert.ToString(dr["UserType"]);
                // The as cast yields null instead of throwing when the column holds DBNull or
                // anything that is not a byte array.
                info.ImageData = LANRERIAConvert.ToBase64String(dr["GalleryImage"] as byte[]);
                // Inactive is true only when the column converts to exactly 1; 0, 2 or any other
                // value gives false.
                info.Inactive = LANRERIAConvert.ToInt32(dr["Inactive"]) == 1 ? true : false;

                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);

                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception exp)
            {
                // Any exception, including one from a column name missing in the row, is turned
                // into a DefaultError result with the exception message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, exp.Message).ReturnWithQuery();
            }
        }

        /// <summary>
        /// Rejects a null list with InvalidInput before extended data is resolved. An empty list is
        /// passed on to FWConfigurationFunction unchanged. There is no try/catch here, so
        /// exceptions from the save propagate to the caller.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_UserIPRestriction(List<LANRERIAWebUserIPRestrictionInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list").ReturnWithQuery();
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "Error");

            APIExtendedData extenion_data = APIExtendedData.GetExtendedData(retObj);

            if (extenion_data == null)
            {
                return retObj.ReturnWithQuery(); ;
            }

            return FWConfigurationFunction.SaveUpdate_UserIPRestriction(extenion_data, info_list).ReturnWithQuery();
        }

        /// <summary>
        /// Reads every user-to-IP mapping from the company database given by GetCompanyDBName, not
        /// from extenion_data.db_name, although the extended data must still resolve for the call
        /// to go ahead.
        /// </summary>
        public LANRERIAServiceRetObject Display_UserIPRestriction()
        {
            string msg = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "Error");
            try
            {
                APIExtendedData extenion_data;
                extenion_data = APIExtendedData.GetExtendedData(retObj);

                if (extenion_data == null)
                {
                    return retObj.ReturnWithQuery(); ;
                }

                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayMapUserVsIPAddress, LANRERIAWebServerConfiguration.GetCompanyDBName(), new object[] { }, false, out msg);

                if (!string.IsNullOrWhiteSpace(msg))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, msg).ReturnWithQuery();
                }
                // No rows is treated as success: the result is OK with an empty message and no
                // JsonDataTable.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "").ReturnWithQuery();
                }

                List<LANRERIAWebUserIPRestrictionInfo> info_list = new List<LANRERIAWebUserIPRestrictionInfo>();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    LANRERIAWebUserIPRestrictionInfo info = new LANRERIAWebUserIPRestrictionInfo();
                    // SetValue is called directly on info.User, so a new info object must already
                    // hold a non-null User; the user ID and name come from two separate columns.
                    info.User.SetValue(LANRERIAConvert.ToString(dr["UserID"]), LANRERIAConvert.ToString(dr["UserName"]));
                    info.IPAddress = LANRERIAConvert.ToString(dr["IPAddress"]);
                    info_list.Add(info);
                }

                // The whole list is serialized in one call, one entry per database row, in the row
                // order of the query.
                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(info_list);

                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception exp)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, exp.Message).ReturnWithQuery();
            }
        }

        /// <summary>
        /// Same guard order as the IP restriction save: null list first, then extended data, then
        /// delegation without a try/catch.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_CommunicationServerConfiguration(List<LANRERIAWebCommunicationServerConfigurationInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list").ReturnWithQuery();
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "Error");

            APIExtendedData extenion_data = APIExtendedData.GetExtendedData(retObj);

            if (extenion_data == null)
            {
                return retObj.ReturnWithQuery(); ;
            }

            return FWConfigurationFunction.SaveUpdate_CommunicationServerConfiguration(extenion_data, info_list).ReturnWithQuery();
        }

        /// <summary>
        /// Lists every communication server row from the company database; unlike the IP
        /// restriction list, an empty result is returned as a "Data Not Exist" error.
        /// </summary>
        public LANRERIAServiceRetObject Display_CommunicationServerConfiguration()
        {
            string msg = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "Error");
            try
            {
                APIExtendedData extenion_data;
                extenion_data = APIExtendedData.GetExtendedData(retObj);

                if (extenion_data == null)
                {
                    return retObj.ReturnWithQuery(); ;
                }

                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayCommunicationConfig, LANRERIAWebServerConfiguration.GetCompanyDBName(), new object[] { }, false, out msg);

                if (!string.IsNullOrWhiteSpace(msg))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, msg).ReturnWithQuery();
                }
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "Data Not Exist").ReturnWithQuery();
                }

                List<LANRERIAWebCommunicationServerConfigurationInfo> info_list = new List<LANRERIAWebCommunicationServerConfigurationInfo>();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    LANRERIAWebCommunicationServerConfigurationInfo info = new LANRERIAWebCommunicationServerConfigurationInfo();
                    info.ID = LANRERIAConvert.ToString(dr["ID"]);
                    info.ServerDescription = LANRERIAConvert.ToString(dr["ServerDescription"]);
                    info.ServerName_URL = LANRERIAConvert.ToString(dr["ServerName_URL"]);
                    info.PortNo = LANRERIAConvert.ToString(dr["PortNo"]);
                    // The cast from int to ServerType is not checked by C#, so a stored number
                    // with no named member still converts without error.
                    info.ServerType = (ServerType)LANRERIAConvert.ToInt32(dr["ServerType"]);
                    info.SSLRequired = LANRERIAConvert.ToBoolean(dr["SSLRequired"]);
                    info.TimeOut = LANRERIAConvert.ToInt32(dr["TimeOut"]);
                    info_list.Add(info);
                }

                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(info_list);
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception exp)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, exp.Message).ReturnWithQuery();
            }
        }

        /// <summary>
        /// Builds one snapshot of license limits, server settings and every live session. There is
        /// no try/catch, so a failure while loading configuration or sessions propagates to the
        /// caller.
        /// </summary>
        public LANRERIAServiceRetObject AllLoginedUserInformation()
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "Error");

            APIExtendedData extenion_data = APIExtendedData.GetExtendedData(retObj);

            if (extenion_data == null)
            {
                return retObj.ReturnWithQuery(); ;
            }

            FCANAllLoginedUserInformation info = new FCANAllLoginedUserInformation();

            // Both configurations are loaded once and the same objects are passed to each getter
            // below, so every value comes from one load.
            LANRERIAServerConfiguration server_config = LANRERIAWebServerConfiguration.LoadServerConfiguration();
            CR2emb.LANRERIALicense server_license_config = LANRERIAWebLicenseConfiguration.LoadLicenceConfiguration();
            info.LicenseInfo.ActivationDate = LANRERIAConvert.ToDateTimeString(LANRERIAWebLicenseConfiguration.GetLicenseActivationDate(server_license_config));
            info.LicenseInfo.ExpiryDate = LANRERIAConvert.ToDateTimeString(LANRERIAWebLicenseConfiguration.GetLicenseExpiryDate(server_license_config));
            info.LicenseInfo.MaximumBranch = LANRERIAWebLicenseConfiguration.GetLicenseMaxBranches(server_license_config);
            info.LicenseInfo.MaximumCompany = LANRERIAWebLicenseConfiguration.GetLicenseMaxCompanies(server_license_config);
            // The same getter is called once per user type (AccessOnlyUser, Cust, Vendor, Emp) and
            // then once per client type (Desktop, Mobile, Web), giving seven separate limits.
            info.LicenseInfo.MaximumConcurrentUser = LANRERIAWebLicenseConfiguration.GetMaxConcurrentUsers(LANRERIAServiceUserType.AccessOnlyUser, server_license_config);
            info.LicenseInfo.MaximumConcurrentCustomer = LANRERIAWebLicenseConfiguration.GetMaxConcurrentUsers(LANRERIAServiceUserType.Cust, server_license_config);
            info.LicenseInfo.MaximumConcurrentVendor = LANRERIAWebLicenseConfiguration.GetMaxConcurrentUsers(LANRERIAServiceUserType.Vendor, server_license_config);
            info.LicenseInfo.MaximumConcurrentEmployee = LANRERIAWebLicenseConfiguration.GetMaxConcurrentUsers(LANRERIAServiceUserType.Emp, server_license_config);
            info.LicenseInfo.MaximumDesktopUser = LANRERIAWebLicenseConfiguration.GetMaxConcurrentUsers(LANRERIAServiceClientType.Desktop, server_license_config);
            info.LicenseInfo.MaximumMobileUser = LANRERIAWebLicenseConfiguration.GetMaxConcurrentUsers(LANRERIAServiceClientType.Mobile, server_license_config);
            info.LicenseInfo.MaximumWebUser = LANRERIAWebLicenseConfiguration.GetMaxConcurrentUsers(LANRERIAServiceClientType.Web, server_license_config);
            info.ServerInfo.MaxIdleTimeInMinutes = LANRERIAWebServerConfiguration.GetLicenseMaxIdleTimeMinutes(server_config);
            info.ServerInfo.ServerNameFromClient = LANRERIAWebServerConfiguration.GetServerNameFromClient(server_config);
            info.ServerInfo.ServerName = LANRERIAWebServerConfiguration.GetServerName(server_config);

            // One detail entry is added per session returned by the session manager; with no
            // sessions, Detail stays as constructed and only the license and server parts are
            // filled.
            BindingList<LANRERIAUtilitySessionInfo> all_session_info_list = LANRERIAWebSessionManager.GetAllSessionInfo();
            foreach (LANRERIAUtilitySessionInfo session in all_session_info_list)
            {
                FCANAllLoginedUserInformation.FCANUserDetail userDetail = new FCANAllLoginedUserInformation.FCANUserDetail();

                // Only the company ID is set on Company, and only the name on User, so those
                // objects carry the session's ID or name but not both.
                userDetail.Company.SetValue(session.CompanyID.ToString());
                userDetail.User.name = session.UserName;
                userDetail.MachineName = session.MachineMacsAddress;

                userDetail.LogInTime = LANRERIAConvert.ToDateTimeString(session.LogInTime);
                userDetail.LastUsageTime = LANRERIAConvert.ToDateTimeString(session.LastUsageTime);

                // DBName is taken from the caller's extended data, not from the session, so every
                // entry reports the same database name.
                userDetail.DBName = extenion_data.db_name;
                userDetail.UserType = session.UserType;

                userDetail.SessionID = session.SessionID.ToString();
                info.Detail.Add(userDetail);
            }

            retObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);
            return LANRERIAWebGenericFunction.ReturnOK(retObj);
        }

        /// <summary>
        /// Passes an empty filter so the count covers all tickets; the number is returned as text
        /// in IDValue rather than in JsonDataTable.
        /// </summary>
        public LANRERIAServiceRetObject GetSupportTicketNumber()
        {
            string msg = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "Error");
            try
            {
                int count = FWConfigurationFunction.GetSupportTicketNumber("", out msg);

                if (!string.IsNullOrWhiteSpace(msg))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, msg).ReturnWithQuery();
                }

                retObj.IDValue = LANRERIAConvert.ToString(count);

                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception exp)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, exp.Message).ReturnWithQuery();
            }
        }

        /// <summary>
        /// Checks for null and then calls info.IsValid against the support-ticket menu entry; any
        /// non-OK result is returned unchanged. This method does not call GetExtendedData.
        /// </summary>
        public LANRERIAServiceRetObject SaveSupportTicket(LANRERIAWebSupportTicketInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info").ReturnWithQuery();
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "Error");

            // The DefaultError object built just above is replaced by the validation result, so
            // from here on retObj holds whatever IsValid returned.
            retObj = info.IsValid(LANRERIAMenuMaster.DALREVOCustomerSupport_SupportTicket);
            if (retObj.ReturnCode != LANRERIAServiceError.OK)
            {
                return retObj.ReturnWithQuery();
            }

            List<SetDataInfo> all_sql = new List<SetDataInfo>();
            string msg = string.Empty;
            try
            {
                // The header row goes to the UserData database. Parameters are positional and must
                // stay in this order. The created time is DateTime.Now on the server. Enum values
                // are passed through GetHashCode, which for an enum yields its underlying integer.
                // The two DefSupportUserID and two Open values fill separate positions, followed
                // by a fixed 0.
                all_sql.Add(new SetDataInfo(DatabaseType.UserData, LANRERIASetQuerySubType.SaveSupportTicket, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.Guid, info.ID),
                            new QueryParamML(ParamTypeML.String, info.TicketNo),
                            new QueryParamML(ParamTypeML.DateTime, DateTime.Now),
                            new QueryParamML(ParamTypeML.Guid, info.Company.id),
                            new QueryParamML(ParamTypeML.String, info.Company.name),
                            new QueryParamML(ParamTypeML.Guid,  info.User.id),
                            new QueryParamML(ParamTypeML.String,info.User.name),
                            new QueryParamML(ParamTypeML.String, info.CellNo),
                            new QueryParamML(ParamTypeML.String,info.Email),
                            new QueryParamML(ParamTypeML.Guid, info.Division.id),
                            new QueryParamML(ParamTypeML.String, info.Division.name),
                            new QueryParamML(ParamTypeML.String, info.ApplicationName),
                            new QueryParamML(ParamTypeML.String, info.ApplicationVersion),
                            new QueryParamML(ParamTypeML.Integer, info.ApplicationDate),
                            new QueryParamML(ParamTypeML.Enum, info.IssueType.GetHashCode()),
                            new QueryParamML(ParamTypeML.Enum, info.ModuleType.GetHashCode()),
                            new QueryParamML(ParamTypeML.String, info.ObjectName),
                            new QueryParamML(ParamTypeML.String, info.Subject),
                            new QueryParamML(ParamTypeML.Enum, info.TicketPriority.GetHashCode()),
                            new QueryParamML(ParamTypeML.String, info.Description),
                            new QueryParamML(ParamTypeML.Guid, LANRERIAGuidConstants.DefSupportUserID),
                            new QueryParamML(ParamTypeML.Guid, LANRERIAGuidConstants.DefSupportUserID),
                            new QueryParamML(ParamTypeML.Enum, LANRERIASupportStatus.Open.GetHashCode()),
                            new QueryParamML(ParamTypeML.Enum, LANRERIASupportStatus.Open.GetHashCode()),
                            new QueryParamML(ParamTypeML.Enum, 0),
                            new QueryParamML(ParamTypeML.String,info.DBName),
                            new QueryParamML(ParamTypeML.Guid,  info.RegistrationID),
                            new QueryParamML(ParamTypeML.String,info.Location),
                        }));

                // The detail ID is generated before both inserts are built so that the attachment
                // row can point at the detail row written in the same batch.
                Guid tempid = Guid.NewGuid();

                // The first history entry goes to the DALREVOStore database with text "Ticket
                // Generated", login type Customer and status Open, and is linked to the header
                // through info.ID.
                all_sql.Add(new SetDataInfo(DatabaseType.DALREVOStore, LANRERIASetQuerySubType.SaveSupportTicketDetail, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.Guid, tempid),
                            new QueryParamML(ParamTypeML.Guid, info.ID),
                            new QueryParamML(ParamTypeML.DateTime, DateTime.Now),
                            new QueryParamML(ParamTypeML.String, "Ticket Generated"),
                            new QueryParamML(ParamTypeML.Enum, LANRERIASupportLoginType.Customer.GetHashCode()),
                            new QueryParamML(ParamTypeML.Enum, LANRERIASupportStatus.Open.GetHashCode()),
                            new QueryParamML(ParamTypeML.Guid, LANRERIAGuidConstants.DefSupportUserID),
                            new QueryParamML(ParamTypeML.String, info.User.name),
                        }));

                // The attachment is optional. When present it is stored with a thumbnail built by
                // ToImageThumbnailArray and linked to both the ticket ID and tempid.
                if (info.Attachment != null)
                {
                    all_sql.Add(new SetDataInfo(DatabaseType.DALREVOStore, LANRERIASetQuerySubType.SaveSupportTicketAttachment, new QueryParamML[]
                        {
                            new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                            new QueryParamML(ParamTypeML.Guid, info.ID),
                            new QueryParamML(ParamTypeML.Guid, tempid),
                            new QueryParamML(ParamTypeML.String, info.AttachmentName),
                            new QueryParamML(ParamTypeML.Image, info.Attachment),
                            new QueryParamML(ParamTypeML.Image, LANRERIAConvert.ToImageThumbnailArray(info.Attachment))
                        }));
                }

                // All queued statements go out in one SetData call, in the order header, detail,
                // then attachment when one exists.
                retObj = LANRERIAWebDataUtility.SetData(null, all_sql);

                if (retObj.ReturnCode == LANRERIAServiceError.OK)
                {
                    // After a successful save the count is re-read with a filter on this ticket's
                    // ID; the ID passes through ToGuid before it is joined into the filter text.
                    int count = FWConfigurationFunction.GetSupportTicketNumber(" and ID = '" + LANRERIAConvert.ToGuid(info.ID) + "'", out msg);
                    if (!string.IsNullOrWhiteSpace(msg))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, msg).ReturnWithQuery();
                    }

                    // The reported number is the count minus one: a count of 58 produces "Ticket
                    // No.: 57".
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Support Ticket successfully generated with Ticket No.: " + (count - 1)).ReturnWithQuery();
                }

                return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, msg).ReturnWithQuery();
            }
            catch (Exception exp)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, exp.Message).ReturnWithQuery();
            }
        }

        /// <summary>
        /// Rejects null input, resolves extended data, and hands the whole print format to
        /// FWConfigurationFunction for saving.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_DocumentPrintConfiguration(LANRERIAWebConfigurDocumentPrintFormatInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list").ReturnWithQuery();
            }
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "Error");

            APIExtendedData extenion_data = APIExtendedData.GetExtendedData(retObj);

            if (extenion_data == null)
            {
                return retObj.ReturnWithQuery(); ;
            }

            return FWConfigurationFunction.SaveUpdate_DocumentPrintConfiguration(extenion_data, info).ReturnWithQuery();
        }

        /// <summary>
        /// Delegates the read to FWConfigurationFunction. If nothing is found and there is no
        /// message, the result is OK with an empty message and no JSON, not an error.
        /// </summary>
        public LANRERIAServiceRetObject Display_DocumentPrintConfiguration(string ReportID)
        {
            string msg = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "Error");
            try
            {
                APIExtendedData extenion_data;
                extenion_data = APIExtendedData.GetExtendedData(retObj);

                if (extenion_data == null)
                {
                    return retObj.ReturnWithQuery(); ;
                }

                LANRERIAWebConfigurDocumentPrintFormatInfo info = FWConfigurationFunction.Display_DocumentPrintConfiguration(extenion_data, ReportID, out msg);

                if (!string.IsNullOrWhiteSpace(msg))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, msg).ReturnWithQuery();
                }

                if (info == null)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "").ReturnWithQuery();
                }
                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);

                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception exp)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, exp.Message).ReturnWithQuery();
            }
        }

        /// <summary>
        /// Only null strings are rejected here; an empty or non-GUID CopyFromReportID is accepted
        /// and handled by the lookup below.
        /// </summary>
        public LANRERIAServiceRetObject Copy_DocumentPrintConfiguration(LANRERIAMenuMaster ObjectID, string ReportName, string CopyFromReportID)
        {
            string msg = string.Empty;
            if (ReportName == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ReportName").ReturnWithQuery();
            }
            if (CopyFromReportID == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: CopyFromReportID").ReturnWithQuery();
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "Error");
            try
            {
                APIExtendedData extenion_data;
                extenion_data = APIExtendedData.GetExtendedData(retObj);

                if (extenion_data == null)
                {
                    return retObj.ReturnWithQuery(); ;
                }

                // When the source ID is not a valid GUID, for example an empty string, a report
                // for the same object is picked instead, with predefined reports sorted first. The
                // object is embedded as its integer value.
                if (!LANRERIAValidateData.IsValidGUID(CopyFromReportID))
                {
                    DataSet docds = FWDataFunctions.GetMiscData("Select Top 1 ID From RptDocReportMaster " +
                                                                "Where ObjectID = " + ObjectID.GetHashCode() + " " +
                                                                "Order By IsPredefined Desc " +
                                                                "limit 1", LANRERIAWebServerConfiguration.GetCompanyDBName(), out msg);

                    if (!string.IsNullOrWhiteSpace(msg))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, msg).ReturnWithQuery();
                    }
                    // If no report exists for the object, the copy stops with "No report found to
                    // copy" and nothing is saved.
                    if (LANRERIAValidateData.IsNotValidDataSet(docds))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "No report found to copy").ReturnWithQuery();
                    }
                    // The found ID replaces the input, so from here the flow is the same as when a
                    // valid GUID was passed.
                    CopyFromReportID = LANRERIAConvert.ToString(docds.Tables[0].Rows[0]["ID"]);
                }

                // The source is read through the same function as
                // Display_DocumentPrintConfiguration, so the copy starts with exactly what that
                // endpoint would return.
                LANRERIAWebConfigurDocumentPrintFormatInfo info = FWConfigurationFunction.Display_DocumentPrintConfiguration(extenion_data, CopyFromReportID, out msg);

                if (!string.IsNullOrWhiteSpace(msg))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, msg).ReturnWithQuery();
                }

                // A missing source returns OK with an empty message and saves nothing.
                if (info == null)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "").ReturnWithQuery();
                }

                // The copy gets a fresh ReportID, the requested name and the passed ObjectID, so
                // it can be attached to a different object than the source.
                info.ReportID = Guid.NewGuid().ToString();
                info.ReportName = ReportName;
                info.ObjectType = ObjectID;

                return FWConfigurationFunction.SaveUpdate_DocumentPrintConfiguration(extenion_data, info).ReturnWithQuery();
            }
            catch (Exception exp)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, exp.Message).ReturnWithQuery();
            }
        }

        /// <summary>
        /// Builds a SQL filter fragment from the flags and passes it as the single parameter of the
        /// ObjectWiseDocReportName query, then optionally drops formats restricted for printing.
        /// </summary>
        public LANRERIAServiceRetObject GetObjectWiseDocReportName(LANRERIAMenuMaster ObjectID, bool ApplyRestriction, bool isDetail)
        {
            string msg = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "Error");
            try
            {
                APIExtendedData extenion_data;
                extenion_data = APIExtendedData.GetExtendedData(retObj);

                if (extenion_data == null)
                {
                    return retObj.ReturnWithQuery(); ;
                }

                string filter = "";

                // ObjectID 0 adds no object condition, so formats for all objects are listed. Each
                // fragment starts with And, so the fragments can be combined in any order.
                if (ObjectID != 0)
                {
                    filter += " And ObjectID = " + ObjectID.GetHashCode();
                }

                if (isDetail)
                {
                    // true.GetHashCode() is 1, so this condition reads LineItemBased = 1.
                    filter += " And LineItemBased = " + true.GetHashCode() + " ";
                }

                // IsNull maps a NULL Inactive to 0, so rows with no value count as active.
                filter += " and IsNull(Inactive, 0) = 0";
                // Keeps rows whose business vertical is either DEFAULT or the vertical from the
                // company division setup; a NULL vertical is compared as 0.
                filter += " and IsNull(BusinessVertical, 0) in (" + LANRERIABusinessVertical.DEFAULT.GetHashCode() + ", " + LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(extenion_data, out msg).General.BusinessVertical.GetHashCode() + ")";

                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.ObjectWiseDocReportName, LANRERIAWebServerConfiguration.GetCompanyDBName(), new object[] { filter }, false, out msg);

                if (!string.IsNullOrWhiteSpace(msg))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, msg).ReturnWithQuery();
                }
                // An empty result is a success with no data, not an error.
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "").ReturnWithQuery();
                }

                // The rows are copied out, the live table is cleared, and only unrestricted rows
                // are added back. This is needed because a collection cannot be changed while it
                // is iterated, and a row from another table cannot be added directly, hence NewRow
                // with ItemArray. For example, 5 rows with 2 restricted leave 3 rows in their
                // original order.
                if (ApplyRestriction)
                {
                    DataTable dtbl = ds.Tables[0].Copy();
                    ds.Tables[0].Rows.Clear();
                    foreach (DataRow dr in dtbl.Rows)
                    {
                        if (FWConfigurationFunction.IsRestrictedFormat(extenion_data, LANRERIAConvert.ToGuid(dr["ID"]), LANRERIADocReportType.Print))
                        {
                            continue;
                        }

                        DataRow new_dr = ds.Tables[0].NewRow();
                        new_dr.ItemArray = dr.ItemArray;
                        ds.Tables[0].Rows.Add(new_dr);
                    }
                }

                // The table is serialized directly, so the JSON field names are the column names
                // returned by the query.
                retObj.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);

                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception exp)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, exp.Message).ReturnWithQuery();
            }
        }

        /// <summary>
        /// Same guard order as the other saves: null list first, then extended data, then
        /// delegation to FWConfigurationFunction with no try/catch.
        /// </summary>
        public LANRERIAServiceRetObject SaveUpdate_ManageCustomReport(List<LANRERIAWebManageCustomReportInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list").ReturnWithQuery();
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.DefaultError, "Error");

            APIExtendedData extenion_data = APIExtendedData.GetExtendedData(retObj);

            if (extenion_data == null)
            {
                return retObj.ReturnWithQuery(); ;
            }

            return FWConfigurationFunction.SaveUpdate_ManageCustomReport(extenion_data, info_list).ReturnWithQuery();
        }
    }
}
