/*
 * Replaces two payroll master tables with lists sent by the caller. Each method builds one batch
 * of client-database commands: a delete entry first, then one save entry per list item. It then
 * hands the whole batch to a single call. The LWF slab method sends its batch through SetData and
 * ReturnWithQuery. The position-type method sends its batch through SaveMaster. Neither method
 * keeps state between calls.
 */
using static SyreZa.FCADBQueries;
using LANRERIAIntUtility;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web.Script.Serialization;

namespace SyreZa
{
    internal static partial class FWPayrollFunction
    {
        /// <summary>
        /// Replaces the LWF slabs for one year with info_list, one saved row per state entry.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_LWFSlabMaster(APIExtendedData apiData, Int32 Year, List<LANRERIAWebLWFSlabInfo> info_list)
        {
            // A null list is rejected at once, but an empty list goes ahead and queues only the
            // delete for Year.
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject flags = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");
            List<SetDataInfo> SetDataInfoList = new List<SetDataInfo>();
            try
            {
                List<string> queryLst = new List<string>();
                // The delete for Year is queued ahead of every save, so the batch holds it first.
                SetDataInfoList.Add(new SetDataInfo(DatabaseType.Client,
                    LANRERIASetQuerySubType.DeletePayrollLWF,
                    new QueryParamML(ParamTypeML.Integer, Year)
                    ));
                foreach (LANRERIAWebLWFSlabInfo info in info_list)
                {
                    // Each slab gets a fresh Guid as its key, so the same state sent twice yields
                    // two rows with different keys.
                    SetDataInfoList.Add(new SetDataInfo(DatabaseType.Client,
                        LANRERIASetQuerySubType.SavePayrollLWF,
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Integer, Year),
                        new QueryParamML(ParamTypeML.Integer, info.StateISID),
                        new QueryParamML(ParamTypeML.Double, info.LWFEmployee),
                        new QueryParamML(ParamTypeML.Double, info.LWFEmployer)
                    ));
                }
                
                // SetData receives the whole batch in one call, and ReturnWithQuery turns its
                // result into the service return object.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, SetDataInfoList));
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown while the batch is built, is returned as
                // InvalidInput carrying the exception's message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, ex.Message);
            }
        }

        /// <summary>
        /// Replaces the pay position-type master with info_list, keeping each item's own ID as its
        /// key.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PayPositionTypeMaster(APIExtendedData apiData, List<LANRERIAWebPayPositionTypeMasterInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list");
            }

            LANRERIAServiceRetObject flags = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");
            List<SetDataInfo> SetDataInfoList = new List<SetDataInfo>();
            string ID = String.Empty;
            try
            {
                // This delete takes no parameters, unlike the year-scoped LWF delete above.
                SetDataInfoList.Add(new SetDataInfo(DatabaseType.Client, LANRERIASetQuerySubType.DeletePayMstPositionType));
                foreach (LANRERIAWebPayPositionTypeMasterInfo info in info_list)
                {
                    // Each item reads the id of thirteen nested objects; if any of them is null,
                    // the resulting exception is caught below and returned as InvalidInput.
                    SetDataInfoList.Add(new SetDataInfo(DatabaseType.Client,
                        LANRERIASetQuerySubType.SavePayMstPositionType,
                        new QueryParamML(ParamTypeML.Guid, info.ID),
                        new QueryParamML(ParamTypeML.Guid, info.Division.id),
                        new QueryParamML(ParamTypeML.Guid, info.Branch.id),
                        new QueryParamML(ParamTypeML.Guid, info.Department.id),
                        new QueryParamML(ParamTypeML.Guid, info.SubDepartment.id),
                        new QueryParamML(ParamTypeML.Guid, info.Designation.id),
                        new QueryParamML(ParamTypeML.Guid, info.Category.id),
                        new QueryParamML(ParamTypeML.Guid, info.Grade.id),
                        new QueryParamML(ParamTypeML.Guid, info.Circle.id),
                        new QueryParamML(ParamTypeML.Guid, info.Zone.id),
                        new QueryParamML(ParamTypeML.Guid, info.Location.id),
                        new QueryParamML(ParamTypeML.Guid, info.Qualification.id),
                        new QueryParamML(ParamTypeML.Guid, info.Certification.id),
                        new QueryParamML(ParamTypeML.Real, info.CTCMin),
                        new QueryParamML(ParamTypeML.Real, info.CTCMax), 
                        new QueryParamML(ParamTypeML.String, info.Description)
                    ));
                }
                // SaveMaster needs a common-info object, so one is built with an empty ID and
                // NewMode set to true.
                LANRERIAWebMasterCommonInfo info1 = new LANRERIAWebMasterCommonInfo();
                info1.ID = "";
                info1.NewMode = true;

                // The prepared batch is passed to SaveMaster, with null for its third argument.
                return LANRERIAWebSaveDisplayCommonFunction.SaveMaster(apiData, info1, null, SetDataInfoList);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, ex.Message);
            }
        }
    }
}
