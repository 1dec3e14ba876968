using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// One column of the master row with that ID, as text (payroll reads the employee's JoiningDate and StateID).
        /// The table is the master's (LANRERIAQueryUtility.GetTableName; the HRM employee menu is the employee master).
        /// Empty when the master, the ID or the column is not valid, or no row has that ID.
        /// </summary>
        internal static string GetMasterName(APIExtendedData apiData, LANRERIAMenuMaster MasterType, string ID, string ColumnName, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            string strTable = LANRERIAQueryUtility.GetTableName(MasterType == LANRERIAMenuMaster.mnuHRMEmployee ? LANRERIAMenuMaster.EmployeeConfig : MasterType);
            if (string.IsNullOrWhiteSpace(strTable) || !LANRERIAValidateData.IsValidGUID(ID) || string.IsNullOrWhiteSpace(ColumnName) || !Regex.IsMatch(ColumnName, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                return string.Empty;
            }
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMasterName, apiData.db_name,
                new object[] { strTable, ColumnName, LANRERIAConvert.ToGuid(ID) }, false, out strErrorInfo, false);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return string.Empty;
            }
            return LANRERIAConvert.ToString(ds.Tables[0].Rows[0][0]);
        }

        /// <summary>
        /// The price (Price true) or discount category rates are read by for a party: the sub-party's own category when
        /// it has one, else the party's; Guid.Empty when neither has one.
        /// </summary>
        internal static Guid GetPriceDiscountCategoryID(APIExtendedData apiData, Guid PartyID, Guid SubPartyID, bool Price, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            if (PartyID == Guid.Empty)
            {
                return Guid.Empty;
            }
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectBusinessPartnerProperty, apiData.db_name,
                new object[] { PartyID, SubPartyID }, false, out strErrorInfo, false);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return Guid.Empty;
            }
            DataRow dr = ds.Tables[0].Rows[0];
            Guid subCategory = LANRERIAConvert.ToGuid(dr[Price ? "SubPriceCategoryID" : "SubDiscountCategoryID"]);
            return subCategory != Guid.Empty ? subCategory : LANRERIAConvert.ToGuid(dr[Price ? "PriceCategoryID" : "DiscountCategoryID"]);
        }

        /// <summary>
        /// Saves the default print formats (Print: ReportID) or report views (Report: ViewID) per menu, user and division:
        /// the rows of that kind are replaced by the list in one batch.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_DefaultReportOverride(APIExtendedData apiData, LANRERIADocReportType ReportType, List<LANRERIAWebDefaultReportOverrideInfo> info_list)
        {
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            lstSetData.Add(new SetDataInfo(DatabaseType.MainDatabase, ReportType == LANRERIADocReportType.Print
                ? FCADBQueries.LANRERIASetQuerySubType.DeleteDefaultReportOverride : FCADBQueries.LANRERIASetQuerySubType.DeleteConDefaultReportOverrideNew, new QueryParamML[0]));
            foreach (LANRERIAWebDefaultReportOverrideInfo info in info_list)
            {
                Guid reportID = LANRERIAConvert.ToGuid(ReportType == LANRERIADocReportType.Print ? info.Report.id : info.View.id);
                if (reportID == Guid.Empty)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, (ReportType == LANRERIADocReportType.Print ? "Report" : "View") + " is required");
                }
                lstSetData.Add(new SetDataInfo(DatabaseType.MainDatabase, ReportType == LANRERIADocReportType.Print
                    ? FCADBQueries.LANRERIASetQuerySubType.SaveConDefaultReportOverride : FCADBQueries.LANRERIASetQuerySubType.SaveConDefaultReportOverrideNew, new QueryParamML[]
                {
                    new QueryParamML(ParamTypeML.Guid, LANRERIAValidateData.IsValidGUID(info.ID) ? info.ID : Guid.NewGuid().ToString()),
                    new QueryParamML(ParamTypeML.Integer, info.ObjectID.GetHashCode()),
                    new QueryParamML(ParamTypeML.Guid, info.User.id),
                    new QueryParamML(ParamTypeML.Guid, info.Division.id),
                    new QueryParamML(ParamTypeML.Guid, reportID)
                }));
            }
            return LANRERIAWebDataUtility.SetData(apiData, lstSetData);
        }
    }
}
