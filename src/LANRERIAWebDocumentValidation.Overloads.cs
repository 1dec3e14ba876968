using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// The validation entry points in the forms the callers pass a document's common info in: the master type as any
    /// enum of the menu's numbers and the ID as a Guid as well as text. Each goes on to the one form the checks are
    /// written against (LANRERIAMenuMaster, string).
    /// </summary>
    internal static partial class LANRERIAWebDocumentValidation
    {
        internal static LANRERIAServiceRetObject MasterCommonValidation(APIExtendedData apiData, Enum MasterType, object data)
        {
            return MasterCommonValidation(apiData, (LANRERIAMenuMaster)Convert.ToInt32(MasterType), data);
        }

        internal static LANRERIAServiceRetObject CheckDuplicate(APIExtendedData apiData, Enum MasterType, object CurrentMasterID, List<FieldNameValue> lstFieldNameValue, string condition = "", string ColumnName = "ID", bool isCompanyDB = false)
        {
            return CheckDuplicate(apiData, (LANRERIAMenuMaster)Convert.ToInt32(MasterType), LANRERIAConvert.ToString(CurrentMasterID), lstFieldNameValue, condition, ColumnName, isCompanyDB);
        }

        private static bool SetNewMode(APIExtendedData apiData, LANRERIAMenuMaster VType, Guid ID, bool NewMode, out string strErrorInfo)
        {
            return SetNewMode(apiData, VType, ID.ToString(), NewMode, out strErrorInfo);
        }
    }
}
