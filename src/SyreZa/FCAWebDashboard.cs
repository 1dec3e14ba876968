using System;
using System.Data;
using FCAIntUtility;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Dashboard layout in the form FWDataService.Display_UserDashboardMapping reads it: the user's
    /// saved key figures and widgets (ConUserDashboardKeyFigure, ConUserDashboard), the same rows
    /// LANRERIAWebDashboard saves.
    /// </summary>
    internal static class FCAWebDashboard
    {
        /// <summary>
        /// Returns the key figures and widgets saved for a user or group, in their saved order. A
        /// query error returns null with the message in strErrorInfo.
        /// </summary>
        internal static FCAWebUserDashboardMapping Display_UserDashboardMapping(APIExtendedData apiData, string UserID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            FCAWebUserDashboardMapping info = new FCAWebUserDashboardMapping();

            DataSet dsKeyFigure = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetConUserDashboardKeyFigure, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { UserID }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return null;

            if (!LANRERIAValidateData.IsNotValidDataSet(dsKeyFigure))
            {
                foreach (DataRow drKeyFigure in dsKeyFigure.Tables[0].Rows)
                    info.KeyFigureList.Add((FCADashboardKeyFigureType)LANRERIAConvert.ToInt32(drKeyFigure["KeyFigureType"]));
            }

            DataSet dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetConUserDashboard, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { UserID }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return null;

            if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                foreach (DataRow drData in dsData.Tables[0].Rows)
                    info.WidgetList.Add(new FCAWebUserDashboardMapping.FCAWebUserDashboardMapping_Widget((FCADashboardWidgetType)LANRERIAConvert.ToInt32(drData["WidgetType"]), (FCADashboardWidgetDataType)LANRERIAConvert.ToInt32(drData["WidgetDataType"]), LANRERIAConvert.ToInt32(drData["Sequence"])));
            }

            return info;
        }
    }
}
