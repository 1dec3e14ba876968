/*
 * Serves list-view and grid-column configuration, an about/license summary and the list of grid
 * types. Most endpoints follow one pattern: build a return object preset to UnExpectedError,
 * obtain APIExtendedData from it, return that object through ReturnWithQuery when none is
 * available, and otherwise delegate to FWConfigurationFunction. Display_DataGridViewConfiguration
 * lays stored freezed-column rows over the default column set, applies the setup, then empties the
 * merged dictionary through AddShortest to get the columns in Sequence order. Results are
 * serialized to JSON in JsonDataTable and returned through ReturnOK.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Net.Mail;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;
using System.Data;
using System.Collections.Concurrent;
using System.Web;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;
using StackExchange.Redis;
using System.Transactions;
using MySql.Data.MySqlClient;
using System.Xml.Serialization;
using System.Windows.Forms.VisualStyles;

namespace SyreZa
{
    public partial class FWConfigurationService : IFWConfigurationInterface
    {
        #region Edit List Service
        public LANRERIAServiceRetObject GetEditListConfiguration(LANRERIAMenuMaster ObjectType)
        {
            // retObj goes to GetExtendedData, and when that yields null this same object is
            // returned, so it starts in the UnExpectedError state.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.UnExpectedError, "Error");
            APIExtendedData extendedInfo = APIExtendedData.GetExtendedData(retObj);
            if (extendedInfo == null)
                return FWUtilityFunction.ReturnWithQuery(retObj);

            // Differs from DisplayEditListConfiguration only in the final argument, false here and
            // true there.
            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.GetListViewConfiguration(extendedInfo, LANRERIAListType.EditList, LANRERIAMasterListType.Menu, ObjectType, false));
        }

        public LANRERIAServiceRetObject DisplayEditListConfiguration(LANRERIAMenuMaster ObjectType)
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.UnExpectedError, "Error");
            APIExtendedData extendedInfo = APIExtendedData.GetExtendedData(retObj);
            if (extendedInfo == null)
                return FWUtilityFunction.ReturnWithQuery(retObj);

            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.GetListViewConfiguration(extendedInfo, LANRERIAListType.EditList, LANRERIAMasterListType.Menu, ObjectType, true));
        }
        #endregion

        #region Grid Column Configuration Service
        public LANRERIAServiceRetObject SaveUpdate_DataGridViewConfiguration(FCAUIGrid GridType, List<LANRERIAWebDataGridViewConfigurationInfo> info_list)
        {
            // A null list is rejected before any extended data is fetched; an empty list is passed
            // on to the save.
            if (info_list == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            }

            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.UnExpectedError, "Error");
            APIExtendedData extendedInfo = APIExtendedData.GetExtendedData(retObj);
            if (extendedInfo == null)
                return FWUtilityFunction.ReturnWithQuery(retObj);

            return FWUtilityFunction.ReturnWithQuery(FWConfigurationFunction.SaveUpdate_DataGridViewConfiguration(extendedInfo, GridType, info_list));
        }

        public LANRERIAServiceRetObject Display_DataGridViewConfiguration(LANRERIAMenuMaster VType, FCAUIGrid GridType)
        {
            // filterString is an out parameter used as error text: a non-empty value after GetData
            // or SetColumnsAsPerSetup ends the call with that text as an UnExpectedError.
            string filterString = string.Empty;
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.UnExpectedError, "Error");
            try
            {
                APIExtendedData extendedInfo = APIExtendedData.GetExtendedData(retObj);
                if (extendedInfo == null)
                    return FWUtilityFunction.ReturnWithQuery(retObj);

                // Default columns are keyed by column Name, and stored rows below replace entries
                // under the same key.
                Dictionary<string, LANRERIAWebDataGridViewConfigurationInfo> defaultInfo_dic = LANRERIAWebGridColumns.GetDefaultGridConfiguration(VType, GridType);
                // The query takes the grid type's integer value as its only parameter.
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectGridInfo_FreezedOnly, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { (int)GridType }, false, out filterString, true);
                if (!string.IsNullOrWhiteSpace(filterString))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnExpectedError, filterString));

                // Stored rows are read only when the data set passes validation; otherwise the
                // defaults alone go on to setup and sorting.
                if (!LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        var info = new LANRERIAWebDataGridViewConfigurationInfo();
                        info.ID = LANRERIAConvert.ToString(dr["ID"]);
                        info.Name = LANRERIAConvert.ToString(dr["Name"]);
                        var cap = LANRERIAConvert.ToString(dr["Caption"]);
                        // A caption of the form "Band|Title" splits into band and caption, so
                        // "Totals|Amount" gives BandName "Totals" and Caption "Amount"; only the
                        // first two segments are used, so "A|B|C" gives Caption "B".
                        if(cap.Contains("|"))
                        {
                            var capArr = cap.Split('|');
                            info.BandName = capArr[0];
                            info.Caption = capArr[1];
                        }
                        else
                        {
                            info.BandName = string.Empty;
                            info.Caption = cap;
                        }

                        // For gvLedger rows the name is rewritten before it is used as the
                        // dictionary key, so a stored "SubLedger_Party" row replaces the default
                        // entry named "SubLedger".
                        if (LANRERIAConvert.ToString(dr["GridName"]) == "gvLedger")
                        {
                            if (info.Name == "SubLedger_Party")
                            {
                                info.Name = "SubLedger";
                                info.Caption = "SubLedger";
                            } 
                            else if (info.Name == "SubLedger_PartyCode")
                            {
                                info.Name = "Party";
                                info.Caption = "Party";
                            }
                        }

                        info.ColumnType = (LANRERIAWebGridColumnType)LANRERIAConvert.ToInt32(dr["ColumnType"]);
                        info.SubColumnType = (LANRERIAWebGridSubColumnType)LANRERIAConvert.ToInt32(dr["SubColumnType"]);
                        info.DecimalDigit = LANRERIAConvert.ToInt32(dr["DecimalDigit"]);
                        info.Width = LANRERIAConvert.ToInt32(dr["Width"]);
                        info.Sequence = LANRERIAConvert.ToInt32(dr["Sequence"]);
                        info.IsPercentage = LANRERIAConvert.ToBoolean(dr["IsPercentage"]);
                        info.Alignment = (LANRERIAColumnAlignment)LANRERIAConvert.ToInt32(dr["Alignment"]);
                        info.Editable = LANRERIAConvert.ToBoolean(dr["Editable"]);
                        info.IsFreezed = LANRERIAConvert.ToBoolean(dr["IsFreezed"]);

                        // Removing before adding lets a stored row override the default of the
                        // same name, and if two stored rows share a name the later one wins
                        // instead of Add throwing.
                        if (defaultInfo_dic.ContainsKey(info.Name))
                        {
                            defaultInfo_dic.Remove(info.Name);
                        }

                        defaultInfo_dic.Add(info.Name, info);
                    }
                }

                LANRERIAWebGridColumns.SetColumnsAsPerSetup(extendedInfo, VType, GridType, defaultInfo_dic, out filterString);
                if (!string.IsNullOrWhiteSpace(filterString))
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnExpectedError, filterString));

                List<LANRERIAWebDataGridViewConfigurationInfo> sortedInfo = new List<LANRERIAWebDataGridViewConfigurationInfo>();
                // Each AddShortest call removes one entry, so the loop runs once per column;
                // sequences 3, 1, 2 come out as 1, 2, 3.
                while (defaultInfo_dic.Count > 0)
                {
                    sortedInfo.Add(AddShortest(defaultInfo_dic));
                }

                retObj.JsonDataTable = LANRERIAConvert.ClassToJson(sortedInfo);
                return LANRERIAWebGenericFunction.ReturnOK(retObj);
            }
            catch (Exception exc)
            {
                // Any exception in reading, converting or setup becomes an UnExpectedError
                // carrying the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.UnExpectedError, exc.Message));
            }
        }

        /// <summary>
        /// Removes and returns the entry with the lowest Sequence. The dictionary must be
        /// non-empty, because with no keys, key stays null when it is used to index the dictionary.
        /// The caller checks Count first.
        /// </summary>
        private LANRERIAWebDataGridViewConfigurationInfo AddShortest(Dictionary<string, LANRERIAWebDataGridViewConfigurationInfo> info_dic)
        {
            string key = null;
            // The first key enumerated is always taken as the starting candidate, so sequences of
            // 9999 or above are still picked when no lower sequence remains.
            int minSeq = 9999;
            foreach (string randKey in info_dic.Keys)
            {
                // The comparison is strict, so among equal Sequence values the key enumerated
                // first is kept.
                if (key == null || info_dic[randKey].Sequence < minSeq)
                {
                    minSeq = info_dic[randKey].Sequence;
                    key = randKey;
                }
            }
            // Removing the chosen entry here is what shrinks the caller's dictionary and ends its
            // loop.
            LANRERIAWebDataGridViewConfigurationInfo minInfo = info_dic[key];
            info_dic.Remove(key);
            return minInfo;
        }
        #endregion

        #region API Calls Print
        public LANRERIAServiceRetObject GetAboutInfo()
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.UnExpectedError, "Error");
            LANRERIAAboutFormInfo info = new LANRERIAAboutFormInfo();
            APIExtendedData extendedInfo = APIExtendedData.GetExtendedData(retObj);
            if (extendedInfo == null)
                return FWUtilityFunction.ReturnWithQuery(retObj);

            // The license configuration supplies the list of switched-on modules read below.
            CR2emb.LANRERIALicense lanreriaLicInfo = LANRERIAWebLicenseConfiguration.LoadLicenceConfiguration();
            string filterString = "";
            // Only the Name of the returned company info is used.
            info.CompanyName = LANRERIAWebServiceStaticData.GetCompanyInfo(extendedInfo, out filterString).Name;

            // Each comma-separated entry of switchedOnModules is converted to a number and cast to
            // a module value. Whitespace or empty entries are left to LANRERIAConvert.ToInt32.
            string[] modules = lanreriaLicInfo.switchedOnModules.Split(',');
            // "1,3" adds the module values 1 and 3, in the order they appear in the string.
            foreach (string mName in modules)
            {
                info.Modules.Add((LANRERIAModuleMaster)LANRERIAConvert.ToInt32(mName));
            }
            // The company name and module list are returned together as one serialized object.
            retObj.JsonDataTable = LANRERIAConvert.ClassToJson(info);
            return LANRERIAWebGenericFunction.ReturnOK(retObj);
        }
        #endregion

        #region Other API Calls
        public LANRERIAServiceRetObject GetGridTypeList()
        {
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.UnExpectedError, "Error");

            // Every value of FCAUIGrid is listed in the order Enum.GetValues returns them, and no
            // extended data is needed for this call.
            var availables = Enum.GetValues(typeof(FCAUIGrid));
            List<IDName> nameList = new List<IDName>();
            foreach (FCAUIGrid grid in availables)
            {
                // ID is the enum's numeric value as text, and the display name is the resource
                // string looked up by the enum member's name; a member with value 5 gets ID "5".
                nameList.Add(new IDName(((int)grid).ToString(), LANRERIAResourceUtility.GetStringValue("", grid.ToString(), "")));
            }
            retObj.JsonDataTable = LANRERIAConvert.ClassToJson(nameList);
            return LANRERIAWebGenericFunction.ReturnOK(retObj);
        }
        #endregion
    }
}
