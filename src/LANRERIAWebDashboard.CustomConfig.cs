/*
 * Stores and loads dashboard settings in the company database: the definition of a custom widget
 * (title, data query, notification, image list, chart and grid column fields), and the key figures
 * and widgets mapped to each user or group. Each save method cleans its input, queues a delete of
 * the existing rows ahead of the inserts as SetDataInfo entries, and passes the whole list to
 * LANRERIAWebDataUtility.SetData in one call. Chart series and grid columns are flattened into
 * delimited strings on save and split back on display, so the two formats in
 * SaveUpdate_CustomDashboardConfig and Display_CustomDashboardConfig must change together.
 * Display_UserDashboardMapping falls back to fixed key figures and widgets for each user type when
 * nothing is stored.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Web;
using System.Security.Cryptography;

using LANRERIAIntUtility;
#endregion

namespace SyreZa
{    
    internal static partial class LANRERIAWebDashboard
    {
        #region Custom Dashboard
        /// <summary>
        /// Replaces the stored configuration of one widget type with the contents of info. The
        /// delete and the insert go to SetData together, and its result is returned as is; an
        /// exception while building the parameters is returned as Error_Internal with the exception
        /// message.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_CustomDashboardConfig(APIExtendedData apiData, LANRERIADashboardWidgetType WidgetType, LANRERIAWebDashboardItem info)
        {                        
            // A null info is rejected here, before SetDefaultValuesAndCleanData could be called on
            // it.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: info");            

            // Runs before any of info's nested objects (Chart, Notification, ImageGallary,
            // ColumnConfiguration) or Query are read below.
            info.SetDefaultValuesAndCleanData();

            LANRERIAServiceRetObject sRetVal = new LANRERIAServiceRetObject(LANRERIAServiceError.Error_Internal, "Error");            

            List<SetDataInfo> sQuery = new List<SetDataInfo>();
            string ErrorInfo = string.Empty;
            try
            {
                // The delete, keyed only by the widget type's numeric code, is queued first so
                // that it sits ahead of the insert in the list given to SetData.
                sQuery.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.Delete_CustomDashboardConfig, new QueryParamML[] {
					new QueryParamML(ParamTypeML.Int,WidgetType.GetHashCode(),(int)ParamDirectionML.Input)
				}));

                //Series List
                string strSeriesFields = "";
                // Joins the series fields into one comma-separated string, for example fields
                // Sales and Cost give "Sales,Cost,". Display_CustomDashboardConfig splits this on
                // commas, so a field name containing a comma would come back as two series.
                foreach (var series in info.Chart.SeriesList)
                {
                    strSeriesFields = strSeriesFields + series.Field + ",";
                }

                // Drops the trailing comma, turning "Sales,Cost," into "Sales,Cost". An empty
                // series list leaves the string empty and it is saved as "".
                if (!string.IsNullOrWhiteSpace(strSeriesFields))
                    strSeriesFields = strSeriesFields.Remove(strSeriesFields.Length - 1);

                //Column Config
                string strColumnItems = "";
                foreach (var colItem in info.ColumnConfiguration)
                {
                    // Each column becomes "[name|caption|type|width|total]", where type is the
                    // enum's numeric code. For example name Amt, caption Amount, type 2, width
                    // 100, total 1 gives "[Amt|Amount|2|100|1],". Display_CustomDashboardConfig
                    // reads these five parts back by position, so their order must stay the same.
                    strColumnItems = strColumnItems + "[" + colItem.name + "|" + colItem.caption + "|" + (colItem.column_type.GetHashCode()).ToString() + "|" + colItem.width.ToString() + "|" + colItem.total_type.ToString() + "],";
                }
                // Each item adds a trailing comma, and this drops the last one. With an empty
                // ColumnConfiguration the string stays empty and is saved as "".
                if (!string.IsNullOrEmpty(strColumnItems))
                    strColumnItems = strColumnItems.Remove(strColumnItems.Length - 1);

                //Query
                string strQuery = info.Query.Replace("'", "''");
                //Decode Special Char
                strQuery = strQuery.Replace("u000du000a", "\r\n").Replace("u000d u000a", "\r\n");


                // A new Guid is made on every save, so the row gets a fresh ID each time. The
                // parameters are positional; Display_CustomDashboardConfig reads the same values
                // back from the columns Title, DataQuery, NotificationField*, ImageListField*,
                // ChartArgumentField, ChartSeriesFields and ColumnConfig.
                sQuery.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveConDashboard, new QueryParamML[] {
					new QueryParamML(ParamTypeML.Guid,Guid.NewGuid(),(int)ParamDirectionML.Input),
                    new QueryParamML(ParamTypeML.Int,WidgetType.GetHashCode(),(int)ParamDirectionML.Input),
                    new QueryParamML(ParamTypeML.String,info.Title,(int)ParamDirectionML.Input),
                    new QueryParamML(ParamTypeML.String,strQuery,(int)ParamDirectionML.Input),

                    new QueryParamML(ParamTypeML.String,info.Notification.Date_field,(int)ParamDirectionML.Input),
                    new QueryParamML(ParamTypeML.String,info.Notification.Subject_field,(int)ParamDirectionML.Input),
                    new QueryParamML(ParamTypeML.String,info.Notification.Description_field,(int)ParamDirectionML.Input),
                    
                    new QueryParamML(ParamTypeML.String,info.ImageGallary.Title_field,(int)ParamDirectionML.Input),
                    new QueryParamML(ParamTypeML.String,info.ImageGallary.URL_field,(int)ParamDirectionML.Input),
                    new QueryParamML(ParamTypeML.String,info.ImageGallary.Description_field,(int)ParamDirectionML.Input),

                    new QueryParamML(ParamTypeML.String,info.Chart.Argument.Field,(int)ParamDirectionML.Input),
                    new QueryParamML(ParamTypeML.String,strSeriesFields,(int)ParamDirectionML.Input),

                    new QueryParamML(ParamTypeML.String,strColumnItems,(int)ParamDirectionML.Input)
				}));
                // Both queued statements are handed to SetData in a single call, the delete first
                // and then the insert.
                return LANRERIAWebDataUtility.SetData(apiData, sQuery);
            }
            catch (Exception exc)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_Internal, exc.Message);
            }          
        }
        /// <summary>
        /// Removes the stored configuration of one widget type. It passes a null apiData to SetData
        /// and wraps the result with FWUtilityFunction.ReturnWithQuery, unlike
        /// SaveUpdate_CustomDashboardConfig, which passes its apiData through.
        /// </summary>
        internal static LANRERIAServiceRetObject Delete_CustomDashboardConfig(LANRERIADashboardWidgetType WidgetType)
        {
            try
            {
                // Uses the same delete query and the same widget-type parameter as the first
                // statement queued in SaveUpdate_CustomDashboardConfig.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData((APIExtendedData)null, new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.Delete_CustomDashboardConfig, new QueryParamML[] {
						new QueryParamML(ParamTypeML.Int,WidgetType.GetHashCode(),(int)ParamDirectionML.Input)
					})));
            }
            catch (Exception exc)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_Internal, exc.Message);
            }
        }
        /// <summary>
        /// Returns the configuration for a widget type. Types inside the custom range are read from
        /// the database, and every other type comes from GetStaticDashBoardConfiguration. The
        /// result is null only when a data call reports an error in strErrorInfo; a missing row or
        /// any exception gives an empty item.
        /// </summary>
        internal static LANRERIAWebDashboardItem Display_CustomDashboardConfig(APIExtendedData apiData,LANRERIADashboardWidgetType WidgetType, out string strErrorInfo)
        {
            // The out parameter has to be set before any return, including the exception path.
            strErrorInfo = string.Empty;

            LANRERIAServiceRetObject sRetVal = new LANRERIAServiceRetObject(LANRERIAServiceError.Error_Internal, "Error");
            
            try
            {
                LANRERIAWebDashboardItem info = new LANRERIAWebDashboardItem();
                // The range check compares numeric codes and includes both ends, so
                // CustomFromDataTemplate, CustomDashboard12 and every value whose code lies
                // between them count as custom widgets.
                if (WidgetType.GetHashCode() >= LANRERIADashboardWidgetType.CustomFromDataTemplate.GetHashCode() && WidgetType.GetHashCode() <= LANRERIADashboardWidgetType.CustomDashboard12.GetHashCode())
                {                    
                    // Queries the company database with the widget type's numeric code as its only
                    // argument, the same key SaveUpdate_CustomDashboardConfig stores.
                    DataSet dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayCustomDashboardConfiguration, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { WidgetType.GetHashCode() }, false, out strErrorInfo, true);

                    // A reported error gives null, which callers can tell apart from the empty
                    // item returned when no configuration exists.
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        return null;

                    // When no configuration row exists, an empty item is returned and the item
                    // filled below is left unused.
                    if (LANRERIAValidateData.IsNotValidDataSet(dsData))
                        return new LANRERIAWebDashboardItem();

                    // Only the first row of the first table is read, and any further rows are
                    // ignored.
                    DataRow drConfig = dsData.Tables[0].Rows[0];
                    info.Title = LANRERIAConvert.ToString(drConfig["Title"]);
                    info.Query = LANRERIAConvert.ToString(drConfig["DataQuery"]);

                    info.Notification.Date_field = LANRERIAConvert.ToString(drConfig["NotificationFieldDate"]);
                    info.Notification.Subject_field = LANRERIAConvert.ToString(drConfig["NotificationFieldSubject"]);
                    info.Notification.Description_field = LANRERIAConvert.ToString(drConfig["NotificationFieldDescription"]);

                    info.ImageGallary.Title_field = LANRERIAConvert.ToString(drConfig["ImageListFieldTitle"]);
                    info.ImageGallary.URL_field = LANRERIAConvert.ToString(drConfig["ImageListFieldURL"]);
                    info.ImageGallary.Description_field = LANRERIAConvert.ToString(drConfig["ImageListFieldDescription"]);

                    //Chart
                    info.Chart.Argument.Field = LANRERIAConvert.ToString(drConfig["ChartArgumentField"]);
                    // Reads back the comma-joined series string written on save.
                    string strSeriesList = LANRERIAConvert.ToString(drConfig["ChartSeriesFields"]);
                    if (!string.IsNullOrWhiteSpace(strSeriesList))
                    {
                        // Split on commas, "Sales,,Cost" gives three entries. The empty one is
                        // skipped below, leaving two series.
                        string[] strSeriesFields = strSeriesList.Split(',');
                        foreach (var series in strSeriesFields)
                        {
                            if (string.IsNullOrWhiteSpace(series))
                                continue;

                            // The field name is passed as both constructor arguments, since the
                            // stored string keeps only field names.
                            info.Chart.SeriesList.Add(new LANRERIAWebDashboardItemFieldCaption(series, series));
                        }
                    }

                    //Column Config
                    string strColumnInfo = LANRERIAConvert.ToString(drConfig["ColumnConfig"]);
                    // An empty or blank column string leaves ColumnConfiguration as it was after
                    // construction.
                    if (!string.IsNullOrWhiteSpace(strColumnInfo))
                    {
                        // Split takes a character array here, so it splits on each of '[', ']' and
                        // ',' one by one, and drops the empty pieces. For example
                        // "[Amt|Amount|2|100|1],[Qty|Qty|1|80|0]" gives "Amt|Amount|2|100|1" and
                        // "Qty|Qty|1|80|0". A comma inside a name or caption would also split that
                        // entry.
                        string[] strColItem = strColumnInfo.Split("],[".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        foreach (var colItem in strColItem)
                        {
                            // Any brackets left in a piece are removed, then it is split on '|'
                            // into the five positional parts written on save.
                            string[] strColItemSplit = colItem.Replace("[", "").Replace("]", "").Split('|');
                                                
                            // A piece with fewer than five parts makes the index reads below
                            // throw, and the outer catch then returns an empty item.
                            LANRERIAAlignbookIntegration.AbIReportColumn colInfo = new LANRERIAAlignbookIntegration.AbIReportColumn();
                            colInfo.name = strColItemSplit[0];
                            colInfo.caption = strColItemSplit[1];
                            // Casts the stored numeric code back to the column-type enum; this
                            // reverses the numeric code written on save.
                            colInfo.column_type = (ABReportGridColumnType)LANRERIAConvert.ToInt32(strColItemSplit[2]);
                            colInfo.width = LANRERIAConvert.ToInt32(strColItemSplit[3]);
                            colInfo.total_type = LANRERIAConvert.ToInt32(strColItemSplit[4]);


                            info.ColumnConfiguration.Add(colInfo);
                        }
                    }
                }
                else
                {
                    // Non-custom types use the static configuration, which also sets strErrorInfo.
                    info = GetStaticDashBoardConfiguration(WidgetType, apiData, out strErrorInfo);
                }

                // For a custom type this is the item filled from the database row.
                return info;
            }
            catch (Exception)
            {
                // Any exception, including a malformed column string, gives an empty item rather
                // than null, and whatever strErrorInfo holds at that point is left unchanged.
                return new LANRERIAWebDashboardItem();
            }
        }

        /// <summary>
        /// Replaces all key-figure and widget rows for one user or group ID. The delete comes first
        /// in the list, then one insert for each included entry, and the list goes to SetData in a
        /// single call.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_UserDashboardMapping(APIExtendedData apiData, string UserID, LANRERIAWebUserDashboardMappingConfiguration info)
        {
            // Rejects a null info before SetDefaultValuesAndCleanData is called on it.
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: info");

            info.SetDefaultValuesAndCleanData();

            LANRERIAServiceRetObject sRetVal = new LANRERIAServiceRetObject(LANRERIAServiceError.Error_Internal, "Error");

            List<SetDataInfo> sQuery = new List<SetDataInfo>();
            string ErrorInfo = string.Empty;
            try
            {
                // Deletes every existing mapping row for this ID, both key figures and widgets,
                // before the new ones are queued.
                sQuery.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteConUserDashboard, new QueryParamML[] {
                    
                    new QueryParamML(ParamTypeML.Guid,UserID,(int)ParamDirectionML.Input),
                }));

                //KeyFigure
                int iSequence = 1;
                // The sequence counter grows only for key figures that are included. For example,
                // with [A applicable, B not, C applicable], A is saved with sequence 1 and C with
                // sequence 2.
                foreach(var keyFigure in info.KeyFigureList)
                {
                    // Key figures marked as not applicable are left out, so they do not appear in
                    // the saved list.
                    if (!keyFigure.IsApplicable)
                        continue;

                    sQuery.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveConUserDashboardKeyFigure, new QueryParamML[] {
                        new QueryParamML(ParamTypeML.Guid,Guid.NewGuid(),(int)ParamDirectionML.Input),
                        new QueryParamML(ParamTypeML.Guid,UserID,(int)ParamDirectionML.Input),
                        new QueryParamML(ParamTypeML.Int,keyFigure.KeyFigureType.GetHashCode(),(int)ParamDirectionML.Input),                        
                        
                        new QueryParamML(ParamTypeML.Int,iSequence,(int)ParamDirectionML.Input),
				    }));
                    iSequence++;
                }

                //Widget
                foreach (var widget in info.WidgetList)
                {
                    // Widgets whose data type is NA are not saved. The others keep their own
                    // Sequence value, so gaps or repeats in the caller's numbers are stored as
                    // given.
                    if (widget.DataType == LANRERIADashboardWidgetDataType.NA)
                        continue;

                    sQuery.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveConUserDashboard, new QueryParamML[] {
                        new QueryParamML(ParamTypeML.Guid,Guid.NewGuid(),(int)ParamDirectionML.Input),
                        new QueryParamML(ParamTypeML.Guid,UserID,(int)ParamDirectionML.Input),
                        new QueryParamML(ParamTypeML.Int,widget.DataType.GetHashCode(),(int)ParamDirectionML.Input),
                        new QueryParamML(ParamTypeML.Int,widget.WidgetType.GetHashCode(),(int)ParamDirectionML.Input),                        
                        
                        new QueryParamML(ParamTypeML.Int,widget.Sequence,(int)ParamDirectionML.Input),
				    }));
                }


                // The delete and every queued insert go to SetData together, and its result is
                // returned as is.
                return LANRERIAWebDataUtility.SetData(apiData, sQuery);
            }
            catch (Exception exc)
            {
                // An exception while building the statements becomes Error_Internal carrying the
                // exception message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error_Internal, exc.Message);
            }
        }
        /// <summary>
        /// Loads the key figures and widgets for a user or group ID. Whichever of the two is not
        /// stored is filled from fixed defaults chosen by user type. Returns null when either
        /// mapping query reports an error.
        /// </summary>
        internal static LANRERIAWebUserDashboardMapping Display_UserDashboardMapping(APIExtendedData apiData, string UserID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // Stays Administrator when the lookup below finds no row, so an unknown ID gets the
            // administrator defaults.
            LANRERIAServiceUserType UserType = LANRERIAServiceUserType.Administrator;

            LANRERIAWebUserDashboardMapping info = new LANRERIAWebUserDashboardMapping ();

            Guid gParsedUserID;
            // The ID is put into the SQL text only if it parses as a Guid; otherwise an empty
            // string is used in its place.
            string strSafeUserID = Guid.TryParse(UserID, out gParsedUserID) ? UserID : string.Empty;

            // Looks the ID up in both the user and the group tables; the Type column records which
            // one matched.
            DataSet dsUserType = FWDataFunctions.GetMiscData("Select UserType, 'User' as Type From UserMaster Where ID = '"+strSafeUserID+ "' UNION ALL Select UserType, 'Group' as Type From UserGroupMaster Where ID = '" + strSafeUserID + "'", LANRERIAWebServerConfiguration.GetCompanyDBName(), out strErrorInfo, true);
            bool blnIsUserGroup = false;
            if (!LANRERIAValidateData.IsNotValidDataSet(dsUserType))
            {
                // Takes the user type and kind from the first row returned.
                UserType = (LANRERIAServiceUserType)LANRERIAConvert.ToInt32(dsUserType.Tables[0].Rows[0]["UserType"]);

                // Compares both sides in upper case, so any casing of "Group" marks the ID as a
                // group.
                blnIsUserGroup = LANRERIAConvert.ToString(dsUserType.Tables[0].Rows[0]["Type"]).ToUpper() == "Group".ToUpper();
            }

            //KeyFigure
            DataSet dsKeyFigure = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetConUserDashboardKeyFigure, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { UserID }, false, out strErrorInfo, true);

            // strErrorInfo here comes from the key-figure query. The user-type lookup's error
            // output was replaced by that call before this check.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return null;            

            // Stored key figures are used in row order and replace all defaults; the defaults
            // apply only when none are stored.
            if (!LANRERIAValidateData.IsNotValidDataSet(dsKeyFigure))
            {
                foreach (DataRow drKeyFigure in dsKeyFigure.Tables[0].Rows)
                {
                    info.KeyFigureList.Add((LANRERIADashboardKeyFigureType)LANRERIAConvert.ToInt32(drKeyFigure["KeyFigureType"]));
                }
            }
            else
            {
                // Default key figures: Administrator gets three, Sales, Finance and Fields_Iphon
                // get one each, and any other user type gets none.
                if (UserType == LANRERIAServiceUserType.Administrator)
                {
                    info.KeyFigureList.Add(LANRERIADashboardKeyFigureType.SalesOrder);
                    info.KeyFigureList.Add(LANRERIADashboardKeyFigureType.Invoice);
                    info.KeyFigureList.Add(LANRERIADashboardKeyFigureType.Collected);
                }
                else if (UserType == LANRERIAServiceUserType.Sales)
                {
                    info.KeyFigureList.Add(LANRERIADashboardKeyFigureType.SalesOrder);
                }
                else if (UserType == LANRERIAServiceUserType.Finance)
                {
                    info.KeyFigureList.Add(LANRERIADashboardKeyFigureType.Invoice);
                }
                else if (UserType == LANRERIAServiceUserType.Fields_Iphon)
                {
                    info.KeyFigureList.Add(LANRERIADashboardKeyFigureType.Unallocated);
                }
            }

            //Widget
            DataSet dsData = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.GetConUserDashboard, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { UserID }, false, out strErrorInfo, true);

            // This check covers the widget query's error only.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return null;

            // Stored widgets keep their saved Sequence values; the defaults below number
            // themselves from 1.
            if (!LANRERIAValidateData.IsNotValidDataSet(dsData))
            {
                foreach (DataRow drData in dsData.Tables[0].Rows)
                {
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget((LANRERIADashboardWidgetType)LANRERIAConvert.ToInt32(drData["WidgetType"]), (LANRERIADashboardWidgetDataType)LANRERIAConvert.ToInt32(drData["WidgetDataType"]), LANRERIAConvert.ToInt32(drData["Sequence"])));
                }
            }
            else
            {
                // Each default widget takes the next number, so the eight Administrator widgets
                // get sequences 1 to 8.
                int iSequence = 1;
                if (UserType == LANRERIAServiceUserType.Administrator)
                {
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.SalesOrderValuesByCycle, LANRERIADashboardWidgetDataType.Calendar, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.InvoiceByCycle, LANRERIADashboardWidgetDataType.Chart, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.SalesOrderStatusByOrderValue, LANRERIADashboardWidgetDataType.Chart, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.SalesInvoiceValueByCycle, LANRERIADashboardWidgetDataType.Calendar, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.SalesOrderSearch, LANRERIADashboardWidgetDataType.FixedSearch, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.AxaptaActions, LANRERIADashboardWidgetDataType.Notification, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.AccountSearch, LANRERIADashboardWidgetDataType.FixedSearch, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.ActiveOffers, LANRERIADashboardWidgetDataType.ImageList, iSequence++));
                }
                else if (UserType == LANRERIAServiceUserType.Sales)
                {
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.SalesOrderValuesByCycle, LANRERIADashboardWidgetDataType.Calendar, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.TopSalesOrderByVolume, LANRERIADashboardWidgetDataType.DevexpressGrid, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.ActiveSalesOrder_Calendar, LANRERIADashboardWidgetDataType.Calendar, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.SalesOrderDelivery_Calendar, LANRERIADashboardWidgetDataType.Calendar, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.SalesOrderWithSplitItem, LANRERIADashboardWidgetDataType.DevexpressGrid, iSequence++));

                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.AxaptaActions, LANRERIADashboardWidgetDataType.Notification, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.ActiveOffers, LANRERIADashboardWidgetDataType.ImageList, iSequence++));
                }
                else if (UserType == LANRERIAServiceUserType.Finance)
                {                    
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.InvoiceByCycle, LANRERIADashboardWidgetDataType.Calendar, iSequence++));                    
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.AccountWithExpectedPaymentCycle, LANRERIADashboardWidgetDataType.DevexpressGrid, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.InvoiceDue_Calendar, LANRERIADashboardWidgetDataType.Calendar, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.InvoiceUnallocatedByCycle, LANRERIADashboardWidgetDataType.Calendar, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.OverdueInvoices, LANRERIADashboardWidgetDataType.DevexpressGrid, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.PaymentCollected_Calendar, LANRERIADashboardWidgetDataType.Calendar, iSequence++));

                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.AxaptaActions, LANRERIADashboardWidgetDataType.Notification, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.ActiveOffers, LANRERIADashboardWidgetDataType.ImageList, iSequence++));
                }
                else if (UserType == LANRERIAServiceUserType.Fields_Iphon)
                {
                    // A single user of this type gets the four calendar widgets below only if it
                    // is mapped to a salesman with a non-empty ID; a group always gets them.
                    bool isValidFields = false;
                    if (!blnIsUserGroup)
                    {
                        // Reads the salesman mapping from apiData.db_name, not from the company
                        // database name used by the other queries here, using the same
                        // Guid-checked ID.
                        DataSet dsFields = FWDataFunctions.GetMiscData(" Select ID2 as SalesmanID from MapCommon Where Type = " + LANRERIAMappingType.Salesman.GetHashCode() + " And ID1 ='" + strSafeUserID + "'", apiData.db_name, out strErrorInfo, true);
                        // A failed salesman lookup returns null for the whole mapping, even though
                        // key figures were already loaded.
                        if (!string.IsNullOrWhiteSpace(strErrorInfo))
                            return null;
                        if (!LANRERIAValidateData.IsNotValidDataSet(dsFields))
                        {
                            Guid gUserID = LANRERIAConvert.ToGuid(dsFields.Tables[0].Rows[0]["SalesmanID"]);
                            if (gUserID != Guid.Empty)
                                isValidFields = true;
                        }
                    }
                    else
                        isValidFields = true;

                    // With the mapping, this user type gets sequences 1 to 8; without it, only the
                    // four widgets after this block, numbered 1 to 4.
                    if (isValidFields)
                    {
                        info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.PendingDeliveryNote_Calendar, LANRERIADashboardWidgetDataType.Calendar, iSequence++));
                        info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.OpenInvoices_Calendar, LANRERIADashboardWidgetDataType.Calendar, iSequence++));
                        info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.AccountWithExpectedPaymentCycle_Calendar, LANRERIADashboardWidgetDataType.Calendar, iSequence++));
                        info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.AccountWithExpectedInvoice_Calendar, LANRERIADashboardWidgetDataType.Calendar, iSequence++));
                    }

                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.AxaptaActions, LANRERIADashboardWidgetDataType.Notification, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.AccountSearch, LANRERIADashboardWidgetDataType.FixedSearch, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.ActiveOffers, LANRERIADashboardWidgetDataType.ImageList, iSequence++));
                    info.WidgetList.Add(new LANRERIAWebUserDashboardMapping.LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType.Activity_Calendar, LANRERIADashboardWidgetDataType.Calendar, iSequence++));

                }
            }

            // Returned whether the lists came from the database, from defaults, or stayed empty
            // for a user type with no defaults.
            return info;
        }
        #endregion
    }
}
