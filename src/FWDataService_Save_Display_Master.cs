/*
 * Two service methods for a promotion master, both resolving the caller's context with
 * APIExtendedData.GetExtendedData before delegating to FWSaveDisplayMasterFunction.
 * SaveUpdate_PromotionMaster passes the info through and returns that function's result.
 * Display_PromotionMaster loads one record by ID and returns it serialized as JSON in
 * JsonDataTable.
 */
using System;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Transactions;
using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        /// <summary>
        /// Save/Update PromotionMaster
        /// </summary>
        /// <param name="info">PromotionMaster Data</param>
        /// <returns>Returns Service Data</returns>
        public LANRERIAServiceRetObject SaveUpdate_PromotionMaster(LANRERIAWebPromotionMasterInfo info)
        {
            // A null argument is rejected before any context lookup.
            if (info == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.INVALID_INPUT_PARAMETERS, "InvalidInput: info"));
            }
            LANRERIAServiceRetObject _ServiceRetObj = new LANRERIAServiceRetObject(LANRERIAServiceError.OPERATION_UNSUCCESSFUL, "Error");
            APIExtendedData ED = APIExtendedData.GetExtendedData(_ServiceRetObj);
            if (ED == null)
            {
                // The failure object that was handed to GetExtendedData is returned as the
                // response when no context is available.
                return FWUtilityFunction.ReturnWithQuery(_ServiceRetObj);
            }
            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_PromotionMaster(ED, info));
        }
        
        /// <summary>
        /// Display PromotionMaster
        /// </summary>
        /// <param name="ID">PromotionMaster ID</param>
        /// <returns>Returns PromotionMaster</returns>
        public LANRERIAServiceRetObject Display_PromotionMaster(string ID)
        {
            // Only null is rejected; an empty or malformed ID is passed on to the display
            // function.
            if (ID == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.INVALID_INPUT_PARAMETERS, "InvalidInput: ID"));
            }
            string _ErrorMessage = string.Empty;
            LANRERIAServiceRetObject _ServiceRetObj = new LANRERIAServiceRetObject(LANRERIAServiceError.OPERATION_UNSUCCESSFUL, "Error");
            try
            {
                APIExtendedData ED = APIExtendedData.GetExtendedData(_ServiceRetObj);
                if (ED == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(_ServiceRetObj);
                }
                LANRERIAWebPromotionMasterInfo info = FWSaveDisplayMasterFunction.Display_PromotionMaster(ED, ID, out _ErrorMessage);
                // Success is judged by the error message alone, not by whether info is null.
                if (!string.IsNullOrWhiteSpace(_ErrorMessage))
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OPERATION_UNSUCCESSFUL, _ErrorMessage));
                }
                // The record travels as JSON text in JsonDataTable, and ReturnOK marks the object
                // as successful; this path does not go through ReturnWithQuery.
                _ServiceRetObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);
                return LANRERIAWebGenericFunction.ReturnOK(_ServiceRetObj);
            }
            catch (Exception _Error)
            {
                // Exceptions become an unsuccessful result carrying the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OPERATION_UNSUCCESSFUL, _Error.Message));
            }
        }
    }
}
