/*
 * Exposes service endpoints that set up database structure, save an integration's configuration
 * status and a grid import format, copy data from SQL to MySQL, and report where the running
 * assembly lives. Every endpoint except TransferDataFromSQLToMySQL and GetServiceInfo first needs
 * the request context from APIExtendedData.GetExtendedData. Without that context, an endpoint
 * returns its pre-built error object. The write endpoints turn their arguments into positional
 * QueryParamML lists for LANRERIAWebDataUtility.SetData. Almost every result passes through
 * FWUtilityFunction.ReturnWithQuery before it goes back to the caller.
 */
namespace SyreZa
{
    using static FCADBQueries;
    using FCAIntUtility; using LANRERIAIntUtility;
    using Integration;
    using Newtonsoft.Json;
    using System;
    using System.IO;
    using System.Reflection;

    public partial class FWConfigurationService : IFWConfigurationInterface
    {
        public LANRERIAServiceRetObject Update_Integration_ConfigStatus(string bank_id, string user_id, AbIntegrationType IntType, string Status)
        {
            // The default error object is handed to GetExtendedData, and it is returned as it
            // stands when no context comes back.
            LANRERIAServiceRetObject obj2 = new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, "Error");
            try
            {
                APIExtendedData extendedData = APIExtendedData.GetExtendedData(obj2);
                if (extendedData == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(obj2);
                }
                // The parameters are positional and must follow the query's order: the context's
                // division, the bank, the user, the integration type as a TINYINT taken from
                // GetHashCode, the IntegrationConfig name as text, and then the status.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extendedData, new SetDataInfo(DatabaseType.FCA, LANRERIASetQuerySubType.UpdateIntegrationConfigStatus, new QueryParamML[] { new QueryParamML(ParamTypeML.STRING, extendedData.division_id, 0), new QueryParamML(ParamTypeML.STRING, bank_id, 0), new QueryParamML(ParamTypeML.STRING, user_id, 0), new QueryParamML(ParamTypeML.TINYINT, IntType.GetHashCode(), 0), new QueryParamML(ParamTypeML.STRING, FCAICICI_Text.IntegrationConfig.ToString(), 0), new QueryParamML(ParamTypeML.STRING, Status, 0) })));
            }
            catch (Exception exception)
            {
                // Any exception becomes an error result that carries only the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, exception.Message));
            }
        }

        public LANRERIAServiceRetObject SaveGridImportFormat(FCAWebGridImportFormatInfo info)
        {
            LANRERIAServiceRetObject obj2 = new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, "Error");
            // Only the SetData call sits inside the try below, so an exception thrown while
            // reading the context is not turned into an error result here.
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(obj2);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(obj2);
            }
            try
            {
                // The constant 2 always fills the fifth, TINYINT slot, whatever the info holds;
                // the other values come from the info in a fixed positional order.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(extendedData, new SetDataInfo(DatabaseType.FCA, LANRERIASetQuerySubType.SaveConImportData, new QueryParamML[] { new QueryParamML(ParamTypeML.INT, info.FormatID, 0), new QueryParamML(ParamTypeML.STRING, info.GridName, 0), new QueryParamML(ParamTypeML.STRING, info.FormatName, 0), new QueryParamML(ParamTypeML.STRING, info.FormatString, 0), new QueryParamML(ParamTypeML.TINYINT, 2, 0), new QueryParamML(ParamTypeML.STRING, info.EvaluationField, 0) })));
            }
            catch (Exception exception)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, exception.Message));
            }
        }

        public LANRERIAServiceRetObject TransferDataFromSQLToMySQL(FCASQLConnectionInfo SQLInfo, FCAMySQLConnectionInfo MySQLInfo)
        {
            // This passes straight through: it needs no request context and does not wrap the
            // result in ReturnWithQuery.
            return FWUtilityFunction.TransferDataFromSQLToMySQL(SQLInfo, MySQLInfo);
        }

        public LANRERIAServiceRetObject UpdateStructure(bool UpdateCompany, bool UpdateData, bool UpdateStatic)
        {
            LANRERIAServiceRetObject returnObject = new LANRERIAServiceRetObject(LANRERIAServiceError.ERROR, "Error");
            APIExtendedData extendedData = APIExtendedData.GetExtendedData(returnObject);
            if (extendedData == null)
            {
                return FWUtilityFunction.ReturnWithQuery(returnObject);
            }
            // The steps always run in the order company, static, then data, whatever the order of
            // the flags; the first non-OK result ends the call, so later steps do not run.
            if (UpdateCompany)
            {
                returnObject = UpdateCompanyDB.Update();
                if (returnObject.ReturnCode != LANRERIAServiceError.OK)
                {
                    return FWUtilityFunction.ReturnWithQuery(returnObject);
                }
            }
            if (UpdateStatic)
            {
                // The four static updates run one after another; if UpdateGridColumns fails, for
                // example, UpdateMenu has already run but the list and report updates never start.
                returnObject = UpdateMenu.Update();
                if (returnObject.ReturnCode != LANRERIAServiceError.OK)
                {
                    return FWUtilityFunction.ReturnWithQuery(returnObject);
                }
                returnObject = UpdateGridColumns.Update();
                if (returnObject.ReturnCode != LANRERIAServiceError.OK)
                {
                    return FWUtilityFunction.ReturnWithQuery(returnObject);
                }
                returnObject = UpdateList.Update();
                if (returnObject.ReturnCode != LANRERIAServiceError.OK)
                {
                    return FWUtilityFunction.ReturnWithQuery(returnObject);
                }
                returnObject = UpdateReports.Update();
                if (returnObject.ReturnCode != LANRERIAServiceError.OK)
                {
                    return FWUtilityFunction.ReturnWithQuery(returnObject);
                }
            }
            if (UpdateData)
            {
                // Only the data update receives the request context.
                returnObject = UpdateDataDB.Update(extendedData);
                if (returnObject.ReturnCode != LANRERIAServiceError.OK)
                {
                    return FWUtilityFunction.ReturnWithQuery(returnObject);
                }
            }
            // If every requested step succeeds, or if all three flags are false, the result is OK
            // with an empty message.
            return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OK, ""));
        }

        public LANRERIAServiceRetObject GetServiceInfo()
        {
            LANRERIAServiceRetObject obj2 = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
            string str = "";
            // No request context is read; the report comes only from the executing assembly's
            // file.
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            FileInfo info = new FileInfo(executingAssembly.Location);
            str = str + "Location: " + executingAssembly.Location + Environment.NewLine;
            // The hh and tt formats give a 12-hour clock with an AM/PM marker, taken from the
            // file's local creation time.
            str = str + "Dated: " + info.CreationTime.ToString("dd/MM/yyyy hh:mm:ss tt");
            // Plain text is stored in JsonDataTable and returned directly, without
            // ReturnWithQuery.
            obj2.JsonDataTable = str;
            return obj2;
        }
    }
}
