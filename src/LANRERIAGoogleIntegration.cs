/*
 * Looks up a location for a longitude and latitude pair through the Google integration. The API
 * key comes from the company division setup, and the service result is passed back to the caller.
 */
using System.ServiceModel;
using LANRERIAIntUtility;
using Integration;

namespace SyreZa
{
    internal static class LANRERIAGoogleIntegration
    {
        #region Service Public Section

        /// <summary>
        /// Uses the attendance key when ForAttendance is true and the general key otherwise. A
        /// missing Integration setup or a blank key returns Error before the service is called.
        /// </summary>
        internal static LANRERIAServiceRetObject GetLocation(APIExtendedData apiData, string longitude , string latitude , bool ForAttendance)
        {
            if (apiData == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "apiData is null");
            }
            string strErr = "";
            FCANCompanyDivisionSetup dsIntegrations = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErr);
            if (dsIntegrations.Integration == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Unable to get GeneralSetup ");
            }

            string strAPIKey = ForAttendance ? dsIntegrations.Integration.google_api_key_attendance : dsIntegrations.Integration.google_api_key;
            
            if (string.IsNullOrWhiteSpace(strAPIKey))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "google_api_key missing");
            }

            IntegrationRetObject ret = GoogleIntegration.GetLocation(strAPIKey, longitude , latitude);
            // A null or non-zero result is converted by ReturnFromIntegration. On success only
            // JsonDataTable is copied, into a fresh Success result with an empty Message.
            if (ret == null || ret.ReturnCode != 0)
            {
                return FWDataFunctions.ReturnFromIntegration(ret);
            }
            else
            {
                LANRERIAServiceRetObject retFinal = new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
                retFinal.JsonDataTable = ret.JsonDataTable;
                return retFinal;
            }

        }


        #endregion
    }
}
