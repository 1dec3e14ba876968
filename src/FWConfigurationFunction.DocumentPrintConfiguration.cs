/*
 * Reads and saves several configuration records: document print formats, report mail schedules,
 * user IP restrictions, mobile production test settings, report format restrictions, and
 * user-to-employee or user-to-salesman links. The read path runs a filtered master query, takes
 * its first row, then loads every detail row and filters it in memory by report ID. Each save
 * method first rejects null input with an unwrapped InvalidInput result. It then builds an ordered
 * list of SetDataInfo commands, usually a delete of existing rows followed by fresh inserts, and
 * hands the list to LANRERIAWebDataUtility.SetData. Apart from the InvalidInput case, results are
 * passed through FWUtilityFunction.ReturnWithQuery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using LANRERIAIntUtility;

namespace SyreZa
{
    internal static partial class FWConfigurationFunction
    {
        /// <summary>
        /// Turns any value into text for a single-quoted literal: null becomes an empty string and
        /// each single quote is doubled, so O'Brien becomes O''Brien. It is used both for the SQL
        /// filter text sent to GetData and for the DataTable.Select expression, and both read a
        /// doubled quote as one literal quote.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            string text = value == null ? string.Empty : value.ToString();
            return text.Replace("'", "''");
        }

        /// <summary>
        /// Returns null on every failure path. After a query error strErrorInfo holds that error.
        /// After a rejected dataset strErrorInfo is empty. After an exception strErrorInfo keeps
        /// whatever the last query wrote to it.
        /// </summary>
        internal static LANRERIAWebConfigurDocumentPrintFormatInfo Display_DocumentPrintConfiguration(APIExtendedData apiData, string ReportID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");

            try
            {
                // The filter text is appended to the named query. It matches rows for this company
                // or rows with no CompanyID, keeps only active rows (Inactive=0), and narrows to
                // the requested ID.
                var data1 = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.ReportDocReportObjectWiseReportName, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { "and (CompanyID IS NULL or CompanyID = '" + EscapeSqlText(apiData.company_id) + "') and Inactive=0 And ID = '" + EscapeSqlText(ReportID) + "'" }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                // When the helper rejects the dataset, null is returned while strErrorInfo is
                // still empty, unlike the query-error path just above.
                if (LANRERIAValidateData.IsNotValidDataSet(data1))
                {
                    return null;
                }

                LANRERIAWebConfigurDocumentPrintFormatInfo info = new LANRERIAWebConfigurDocumentPrintFormatInfo();
                // Only the first row is read. If both a company row and a shared row match the ID,
                // the query's row order decides which one is used.
                var row1 = data1.Tables[0].Rows[0];

                info.FileName = LANRERIAConvert.ToString(row1["FileName"]);
                info.ReportName = LANRERIAConvert.ToString(row1["ReportName"]);
                info.IsDefault = LANRERIAConvert.ToBoolean(row1["IsDefault"]);
                info.Predefined = LANRERIAConvert.ToBoolean(row1["IsPredefined"]);
                info.ReportHeading = LANRERIAConvert.ToString(row1["Heading"]);
                info.ReportSubHeading = LANRERIAConvert.ToString(row1["SubHeading"]);
                info.FixLineInDetail = LANRERIAConvert.ToInt32(row1["FixLineInDetail"]);
                info.Inactive = LANRERIAConvert.ToBoolean(row1["Inactive"]);
                info.DefaultNoOfCopies = LANRERIAConvert.ToInt32(row1["DefNoOfCopies"]);
                info.LineItemBased = LANRERIAConvert.ToBoolean(row1["LineItemBased"]);
                info.AuthorizationDefault = LANRERIAConvert.ToBoolean(row1["IsDefaultForAuthorization"]);
                info.NextAutoCall = LANRERIAConvert.ToString(row1["NextAutoCallID"]);
                info.IsFreezed = LANRERIAConvert.ToBoolean(row1["IsFreezed"]);
                // The stored integer is cast straight to the enum, so a value with no named member
                // still becomes an enum value without error.
                info.BusinessVertical = (LANRERIABusinessVertical)LANRERIAConvert.ToInt32(row1["BusinessVertical"]);

                // No filter arguments are passed here. The whole detail set is loaded and narrowed
                // to this report in memory on the next step.
                var data2 = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.ReportDocReportDetail, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                // DataTable.Select takes a DataColumn expression rather than SQL. The same quote
                // doubling keeps the ID inside the quoted literal. When no rows match, QueryDetail
                // keeps whatever the info constructor put in it.
                var rows = data2.Tables[0].Select("ReportID ='" + EscapeSqlText(ReportID) + "'");

                foreach (var row in rows)
                {
                    LANRERIAWebConfigurDocumentPrintFormatQueryDetail detail = new LANRERIAWebConfigurDocumentPrintFormatQueryDetail();
                    detail.ID = LANRERIAConvert.ToString(row["ID"]);
                    // Each lookup pairs a stored ID with its display description, so the caller
                    // gets both without another query.
                    detail.DesignerQuery.SetValue(LANRERIAConvert.ToString(row["DesignerQueryID"]), LANRERIAConvert.ToString(row["DesignerDescription"]));
                    detail.DataQuery.SetValue(LANRERIAConvert.ToString(row["DataQueryID"]), LANRERIAConvert.ToString(row["DataQueryDescription"]));
                    detail.TableName = LANRERIAConvert.ToString(row["TableName"]);
                    // Like BusinessVertical, the execution type is an unchecked cast from the
                    // stored integer. The save method relies on its Custom value to decide whether
                    // DataQuery is kept.
                    detail.QueryExecutionType = (LANRERIAReportDesignMode)LANRERIAConvert.ToInt32(row["QueryExecutionType"]);
                    detail.OrderByClause = LANRERIAConvert.ToString(row["OrderByClause"]);
                    detail.WhereInColumn = LANRERIAConvert.ToString(row["WhereInColumn"]);
                    info.QueryDetail.Add(detail);
                }

                return info;
            }
            catch (Exception ex)
            {
                // Any exception, for example a missing column in either result table or a result
                // with no table, ends here as a null return.
                return null;
            }
        }
        /// <summary>
        /// Saves in two phases. The master row is written alone first, and only if that returns
        /// RetSuccessfulTransaction are the detail rows replaced in a second SetData call. Both
        /// failure returns use the NoError code with strErrorInfo as text, and strErrorInfo is
        /// never assigned in this method, so that text is empty.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_DocumentPrintConfiguration(APIExtendedData apiData, LANRERIAWebConfigurDocumentPrintFormatInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");
            List<SetDataInfo> listData = new List<SetDataInfo>();
            string strErrorInfo = string.Empty;


            try
            {
                // Parameter positions must match the SaveDocReport query exactly. Enum values are
                // sent through GetHashCode, which for an int-backed enum yields its underlying
                // integer. The literal 0, the null ID and the trailing empty string are fixed
                // values in their slots.
                result = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveDocReport
                 , new QueryParamML(ParamTypeML.ID, info.ReportID, 0),
                 new QueryParamML(ParamTypeML.String, info.ReportName, 0),
                 new QueryParamML(ParamTypeML.String, info.FileName, 0),
                 new QueryParamML(ParamTypeML.Int, info.ObjectType.GetHashCode(), 0),
                 new QueryParamML(ParamTypeML.Int, 0, 0),
                 new QueryParamML(ParamTypeML.Boolean, info.IsDefault, 0),
                 new QueryParamML(ParamTypeML.String, info.ReportHeading, 0),
                 new QueryParamML(ParamTypeML.String, info.ReportSubHeading, 0),
                 new QueryParamML(ParamTypeML.ID, (object)null, 0),
                 new QueryParamML(ParamTypeML.Boolean, info.Inactive, 0),
                 new QueryParamML(ParamTypeML.Int, info.DefaultNoOfCopies, 0),
                 new QueryParamML(ParamTypeML.Boolean, info.LineItemBased, 0),
                 new QueryParamML(ParamTypeML.ID, info.NextAutoCall, 0),
                 new QueryParamML(ParamTypeML.Boolean, info.IsFreezed, 0),
                 new QueryParamML(ParamTypeML.Int, info.BusinessVertical.GetHashCode(), 0),
                 new QueryParamML(ParamTypeML.Int, info.FixLineInDetail, 0),
                 new QueryParamML(ParamTypeML.Boolean, info.AuthorizationDefault, 0),
                 new QueryParamML(ParamTypeML.String, "", 0))));
                // When the master write is not reported as successful, the existing detail rows
                // are left untouched.
                if (result.ReturnCode != LANRERIAServiceError.RetSuccessfulTransaction)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, strErrorInfo));
                }

                // The delete goes first in the list so that re-saving a report replaces its detail
                // rows instead of adding to them.
                listData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteDocReportDetail
                 , new QueryParamML(ParamTypeML.ID, info.ReportID, 0)
                 ));

                Guid ID = Guid.Empty;

                foreach (var detail in info.QueryDetail)
                {
                    // Every detail keeps its own ID and is tied to info.ReportID. WhereInColumn is
                    // passed through RemoveSpecialSymbols before storage, and the two empty
                    // strings fill fixed slots.
                    listData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveDocReportDetail
                    , new QueryParamML(ParamTypeML.ID, detail.ID, 0)
                    , new QueryParamML(ParamTypeML.ID, info.ReportID, 0)
                    , new QueryParamML(ParamTypeML.ID, detail.DesignerQuery.id, 0)
                    , new QueryParamML(ParamTypeML.ID, detail.QueryExecutionType == LANRERIAReportDesignMode.Custom ? detail.DataQuery.id : null, 0)
                    , new QueryParamML(ParamTypeML.String, detail.TableName, 0)
                    , new QueryParamML(ParamTypeML.Int, detail.QueryExecutionType.GetHashCode(), 0)
                    , new QueryParamML(ParamTypeML.String, string.Empty, 0)
                    , new QueryParamML(ParamTypeML.String, string.Empty, 0)
                     , new QueryParamML(ParamTypeML.String, LANRERIAConvert.RemoveSpecialSymbols(detail.WhereInColumn), 0)
                     , new QueryParamML(ParamTypeML.String, detail.OrderByClause, 0)));
                }

                // The delete and every insert go to SetData as one list, after the master row was
                // already saved by the earlier call.
                result = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, listData));

                if (result.ReturnCode == LANRERIAServiceError.RetSuccessfulTransaction)
                {
                    // ClearDocReportMaster is called for this report only after the detail write
                    // succeeds. After a failed detail write it is not called.
                    LANRERIAWebServiceStaticData.ClearDocReportMaster(apiData, info.ReportID);
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.RetSuccessfulTransaction, ""));
                }

                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, strErrorInfo));
            }
            catch (Exception ex)
            {
                // An exception message is returned with the NoError code, matching the other
                // failure returns of this method.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, ex.Message));
            }
        }
        /// <summary>
        /// Company info is loaded before anything else because its accounting period bounds feed
        /// the schedule expansion. Main rows are written first. Distribution mappings are written
        /// in a second call only when the first succeeds.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ReportSMSScheduler(APIExtendedData apiData, LANRERIAWebReportSchedulerInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");
            List<SetDataInfo> listData = new List<SetDataInfo>();
            List<SetDataInfo> listDataMapping = new List<SetDataInfo>();
            string strErrorInfo = string.Empty;

            FCANCompanyInfo companyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, strErrorInfo));
            }

            try
            {
                string weekdays = string.Empty;
                // The weekdays string stores weekday enum integers for Weekly and plain month days
                // for Monthly, each followed by a pipe. Month days 5 and 20 give "5|20|". Any
                // other frequency, or a null list, leaves the string empty.
                if (info.FrequencyType == LANRERIASchedulerFrequencyTypeEnum.Weekly && info.Weekdays != null)
                {
                    foreach (var w in info.Weekdays)
                    {
                        weekdays += w.GetHashCode() + "|";
                    }
                }
                else if (info.FrequencyType == LANRERIASchedulerFrequencyTypeEnum.Monthly && info.MonthDays != null)
                {
                    foreach (var w in info.MonthDays)
                    {
                        weekdays += w + "|";
                    }
                }
                string strTime = string.Empty;
                DateTime date = LANRERIAConvert.DBMinimumDate;
                DateTime dateTime = LANRERIAConvert.DBMinimumDate;
                TimeSpan ts = LANRERIAConvert.DBMinimumDate.TimeOfDay;
                // Weekly and Monthly store one time, SingleScheduleTime converted to a DateTime,
                // plus a pipe. Other frequencies store one entry per SchedulerDateTimes item
                // instead.
                if (info.FrequencyType == LANRERIASchedulerFrequencyTypeEnum.Monthly || info.FrequencyType == LANRERIASchedulerFrequencyTypeEnum.Weekly)
                {
                    strTime += LANRERIAConvert.ToDateTimeFromString(info.SingleScheduleTime) + "|";
                }
                else if (info.SchedulerDateTimes != null)
                {
                    foreach (var datetime in info.SchedulerDateTimes)
                    {
                        // Only Single frequency takes the date from the entry. For other
                        // frequencies date stays at DBMinimumDate, so the stored value is that
                        // minimum date plus the entry's time.
                        if (info.FrequencyType == LANRERIASchedulerFrequencyTypeEnum.Single)
                        {
                            date = LANRERIAConvert.ToDateTimeFromString(datetime.Date);
                        }

                        dateTime = LANRERIAConvert.ToDateTimeFromString(datetime.Time);
                        // Rebuilding the TimeSpan from hour, minute and second drops any
                        // fractional seconds. The DateTime is appended with its default ToString,
                        // so the stored text follows the current culture's format.
                        ts = new TimeSpan(dateTime.Hour, dateTime.Minute, dateTime.Second);
                        dateTime = date + ts;
                        strTime += (date + ts) + "|";
                    }
                }
                // The scheduler master row carries the schedule pattern strings built above, the
                // serialized ReportParameter as JSON, and the caller's database name, company and
                // division from apiData.
                listData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveSchSchedulerMaster
                , new QueryParamML(ParamTypeML.ID, info.ID, 0)
                , new QueryParamML(ParamTypeML.Date, info.Date, 0)
                , new QueryParamML(ParamTypeML.String, info.Description, 0)
                , new QueryParamML(ParamTypeML.Int, info.Inactive, 0)
                , new QueryParamML(ParamTypeML.Int, info.ReportMenu.GetHashCode(), 0)
                , new QueryParamML(ParamTypeML.ID, info.Report.id, 0)
                , new QueryParamML(ParamTypeML.ID, info.View.id, 0)
                , new QueryParamML(ParamTypeML.Int, info.FrequencyType.GetHashCode(), 0)
                , new QueryParamML(ParamTypeML.String, weekdays, 0)
                , new QueryParamML(ParamTypeML.String, strTime, 0)
                , new QueryParamML(ParamTypeML.Date, info.StartDate, 0)
                , new QueryParamML(ParamTypeML.Date, info.EndDate, 0)
                , new QueryParamML(ParamTypeML.String, info.SendToMails, 0)
                , new QueryParamML(ParamTypeML.Int, info.PeriodType.GetHashCode(), 0)
                , new QueryParamML(ParamTypeML.Int, info.LessDays, 0)
                , new QueryParamML(ParamTypeML.Int, info.Days, 0)
                , new QueryParamML(ParamTypeML.String, info.Subject, 0)
                , new QueryParamML(ParamTypeML.String, info.Body, 0)
                , new QueryParamML(ParamTypeML.String, LANRERIAConvert.ClassToJson(info.ReportParameter), 0)
                , new QueryParamML(ParamTypeML.String, apiData.db_name, 0)
                , new QueryParamML(ParamTypeML.ID, apiData.company_id, 0)
                , new QueryParamML(ParamTypeML.ID, apiData.division_id, 0)
                , new QueryParamML(ParamTypeML.Int, info.AttachmentType.GetHashCode(), 0)
                , new QueryParamML(ParamTypeML.Int, info.SchedulerType.GetHashCode(),0)
                , new QueryParamML(ParamTypeML.String, "", 0)
                 ));

                // Existing run rows for this scheduler are deleted before the regenerated runs
                // below are inserted, so a re-save replaces the whole run list.
                listData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteSchSchedulerDetail
                 , new QueryParamML(ParamTypeML.ID, info.ID, 0)));

                // SaveMapping appends its commands to listDataMapping, not listData. This keeps
                // them out of the first SetData call so they run only after the main rows succeed.
                FWSaveDisplayMasterFunction.SaveMapping(LANRERIAMappingType.SCHScheduler, LANRERIAConvert.ToGuid(info.ID), LANRERIAConvert.ToString(info.DistributionIDs), listDataMapping);

                // Times are collected for every frequency type, without the Single date, because
                // the expansion helper takes plain times plus separate start and end dates.
                List<DateTime> times = new List<DateTime>();
                if (info.SchedulerDateTimes != null)
                {
                    foreach (var datetime in info.SchedulerDateTimes)
                    {
                        times.Add(LANRERIAConvert.ToDateTimeFromString(datetime.Time));
                    }
                }
                // Weekday integers are collected whenever Weekdays is non-null, whatever the
                // frequency. The helper receives them along with MonthDays and decides which to
                // use.
                List<int> weekday = new List<int>();
                if (info.Weekdays != null)
                {
                    foreach (var w in info.Weekdays)
                    {
                        weekday.Add(w.GetHashCode());
                    }
                }

                // GetSchedulerDetail expands the pattern into concrete runs between the start and
                // end dates, also given the accounting period bounds, LessDays and Days. Each run
                // supplies an execution time and a report period.
                var list = LANRERIASchedulerDetail.GetSchedulerDetail(LANRERIAConvert.ToDateTimeFromString(info.StartDate), LANRERIAConvert.ToDateTimeFromString(info.EndDate), info.FrequencyType, info.PeriodType, times, LANRERIAConvert.ToDateTimeFromString(companyInfo.AccountingPeriod.from_period), LANRERIAConvert.ToDateTimeFromString(companyInfo.AccountingPeriod.to_period), LANRERIAConvert.ToDateTimeFromString(info.SingleScheduleTime),
                info.LessDays, info.Days, info.MonthDays, weekday);
                foreach (var detail in list)
                {
                    // Each run gets a new ID, starts as NotStarted with a null DateTime in the
                    // following slot, and has its report period trimmed to whole dates.
                    listData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveSchSchedulerDetail
                   , new QueryParamML(ParamTypeML.ID, Guid.NewGuid(), 0)
                   , new QueryParamML(ParamTypeML.ID, info.ID, 0)
                   , new QueryParamML(ParamTypeML.DateTime, detail.ActualExecutionTime, 0)
                   , new QueryParamML(ParamTypeML.Int, LANRERIASchedulerExecutionStatusType.NotStarted.GetHashCode(), 0)
                   , new QueryParamML(ParamTypeML.DateTime, null, 0)
                   , new QueryParamML(ParamTypeML.DateTime, detail.ReportPeriodFrom.Date, 0)
                   , new QueryParamML(ParamTypeML.DateTime, detail.ReportPeriodTo.Date, 0)));
                }
                result = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, listData));
                // Mappings are written only after the main write succeeds. The mapping call's
                // result then replaces the main result. On a main failure the main result is
                // returned as is.
                if (result.ReturnCode == LANRERIAServiceError.RetSuccessfulTransaction)
                {
                    result = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, listDataMapping));
                }
                return FWUtilityFunction.ReturnWithQuery(result);
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, ex.Message));
            }

        }

        /// <summary>
        /// Replaces the IP restriction table as a whole. One parameterless delete is followed by
        /// one insert per user and IP pair. An empty list therefore leaves only the delete, which
        /// clears every mapping.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_UserIPRestriction(APIExtendedData apiData, List<LANRERIAWebUserIPRestrictionInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");
            string strErrorInfo = string.Empty;

            try
            {
                List<SetDataInfo> listDataItem = new List<SetDataInfo>();
                // The delete has no parameters and sits first in the list, so it runs before the
                // new pairs are inserted.
                listDataItem.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteMapUserVsIPAddress));
                foreach (var info in info_list)
                {
                    listDataItem.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveMapUserVsIPAddress
                                , new QueryParamML(ParamTypeML.ID, Guid.NewGuid(), 0)
                                , new QueryParamML(ParamTypeML.ID, info.User.id, 0)
                                , new QueryParamML(ParamTypeML.String, info.IPAddress, 0)));
                }

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, listDataItem));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, ex.Message));
            }
        }

        /// <summary>
        /// Writes to the Master database. Every row for the product type is deleted, then one row
        /// is inserted for each detail in the five test lists.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MobileProductionConfiguration(APIExtendedData apiData, LANRERIAWebMobileProductionConfigurationInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");
            string strErrorInfo = string.Empty;
            List<SetDataInfo> listItem = new List<SetDataInfo>();

            try
            {
                listItem.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.DeleteMobPrdConfiguration
                                                , new QueryParamML(ParamTypeML.ID, info.ProductTypeID, 0)));
                List<List<LANRERIAWebMobileProductionConfigurationDetail>> testTypeList = new List<List<LANRERIAWebMobileProductionConfigurationDetail>>();
                // The five lists are gathered so one loop handles them all. A null list is
                // skipped, and if every list is null or empty only the delete runs.
                testTypeList.Add(info.Common_Test);
                testTypeList.Add(info.Antenna_Test);
                testTypeList.Add(info.Current_Test);
                testTypeList.Add(info.FTP_Test);
                testTypeList.Add(info.IMEI_Test);

                foreach (var testType in testTypeList)
                {
                    if (testType == null) continue;

                    foreach (var t in testType)
                    {
                        // The test type is stored twice, as its integer and as its enum name, and
                        // the product type name is repeated on each row.
                        listItem.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.SaveMobPrdConfiguration
                                    , new QueryParamML(ParamTypeML.ID, Guid.NewGuid(), 0)
                                    , new QueryParamML(ParamTypeML.ID, info.ProductTypeID, 0)
                                    , new QueryParamML(ParamTypeML.Int, t.TestType.GetHashCode(), 0)
                                    , new QueryParamML(ParamTypeML.String, t.TestType.ToString(), 0)
                                    , new QueryParamML(ParamTypeML.String, t.Value, 0)
                                    , new QueryParamML(ParamTypeML.String, info.ProductTypeName, 0)));
                    }
                }

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, listItem));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, ex.Message));
            }

        }
        /// <summary>
        /// Company info decides whether division restrictions apply. When it does not,
        /// RestrictDivision is stored as 0 and no division mappings are written. User mappings are
        /// always processed.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_UserReportFormatRestriction(APIExtendedData apiData, LANRERIAWebUserReportFormatRestrictionInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");
            List<SetDataInfo> listData = new List<SetDataInfo>();
            string strErrorInfo = "";

            FCANCompanyInfo CompanyInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, strErrorInfo));
            }
            try
            {
                // Existing mappings for the report are deleted first, so the division and user
                // rows below replace them.
                listData.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.DeleteRestrictDivisionMapping
               , new QueryParamML(ParamTypeML.ID, info.ReportID, 0)));

                listData.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.SaveRestrictForamatDivison
               , new QueryParamML(ParamTypeML.ID, info.ID, 0)
               , new QueryParamML(ParamTypeML.Int, info.ObjectID.GetHashCode(), 0)
               , new QueryParamML(ParamTypeML.ID, info.ReportID, 0)
               , new QueryParamML(ParamTypeML.String, info.ReportName, 0)
               , new QueryParamML(ParamTypeML.Bool, info.NotApplicable, 0)
               , new QueryParamML(ParamTypeML.Int, CompanyInfo.DivisionApplicable ? info.RestrictDivision : 0, 0)
               , new QueryParamML(ParamTypeML.Int, info.ReportType.GetHashCode(), 0)));

                if (CompanyInfo.DivisionApplicable)
                {
                    // IDs arrive as one comma-separated string. Blank pieces are skipped, so
                    // "a,,b," yields a and b. Pieces are not trimmed, so " b" is passed with its
                    // leading space.
                    var DivisionIDs = info.RestrictDivisionIDs.Split(",".ToCharArray());
                    foreach (string id in DivisionIDs)
                    {
                        if (string.IsNullOrWhiteSpace(id))
                        {
                            continue;
                        }

                        listData.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.SaveRestrictForamatDivisonMapping
                            , new QueryParamML(ParamTypeML.ID, Guid.NewGuid(), 0)
                            , new QueryParamML(ParamTypeML.ID, info.ReportID, 0)
                            , new QueryParamML(ParamTypeML.ID, id, 0)
                            , new QueryParamML(ParamTypeML.Int, LANRERIAUserReportFormatRestrictionType.Division.GetHashCode(), 0)));
                    }
                }

                // RestrictUserIDs is split without a null check. A null value raises an exception,
                // which the catch below returns as a message.
                var userIDs = info.RestrictUserIDs.Split(",".ToCharArray());
                foreach (string id in userIDs)
                {
                    if (string.IsNullOrWhiteSpace(id))
                    {
                        continue;
                    }

                    listData.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.SaveRestrictForamatDivisonMapping
                        , new QueryParamML(ParamTypeML.ID, Guid.NewGuid(), 0)
                        , new QueryParamML(ParamTypeML.ID, info.ReportID, 0)
                        , new QueryParamML(ParamTypeML.ID, id, 0)
                        , new QueryParamML(ParamTypeML.Int, LANRERIAUserReportFormatRestrictionType.USer.GetHashCode(), 0)));
                }

                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, listData));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, ex.Message));
            }
        }

        /// <summary>
        /// Rebuilds the user-to-employee and user-to-salesman links together. Both mapping types
        /// are deleted in one command, then links are re-added for entries with valid IDs. An entry
        /// with neither ID valid simply loses its links.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_UserVsEmployeeVsSalesmanMapping(APIExtendedData apiData, List<LANRERIAWebUserVsEmployeeVsSalesmanMappingInfo> info_list)
        {
            if (info_list == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "Error");
            string strErrorInfo = string.Empty;
            List<SetDataInfo> listDataMapping = new List<SetDataInfo>();
          
            try
            {
                listDataMapping.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.DeleteMapCommonForType

                  , new QueryParamML(ParamTypeML.InClause, LANRERIAMappingType.UserVsEmployee.GetHashCode() + ", " + LANRERIAMappingType.UserVsSalesman.GetHashCode(), 0)));

                foreach (var info in info_list)
                {
                    // Only a valid employee GUID creates a link. The same condition also queues
                    // UpdateUserEmpCVID, which takes the employee, the user and the company
                    // database name.
                    if (LANRERIAValidateData.IsValidGUID(info.Employee.id))
                    {
                        FWSaveDisplayMasterFunction.SaveMapping(LANRERIAMappingType.UserVsEmployee, LANRERIAConvert.ToGuid(info.User.id), LANRERIAConvert.ToGuid(info.Employee.id), listDataMapping);
                        listDataMapping.Add(new SetDataInfo(DatabaseType.Master, FCADBQueries.LANRERIASetQuerySubType.UpdateUserEmpCVID
                                   , new QueryParamML(ParamTypeML.ID, info.Employee.id, 0)
                                   , new QueryParamML(ParamTypeML.ID, info.User.id, 0)
                                   , new QueryParamML(ParamTypeML.String, LANRERIAWebServerConfiguration.GetCompanyDBName(null), 0)));
                    }

                    // The salesman link is checked separately, so one entry can produce an
                    // employee link, a salesman link, both, or neither.
                    if (LANRERIAValidateData.IsValidGUID(info.Salesman.id))
                    {
                        FWSaveDisplayMasterFunction.SaveMapping(LANRERIAMappingType.UserVsSalesman, LANRERIAConvert.ToGuid(info.User.id), LANRERIAConvert.ToGuid(info.Salesman.id), listDataMapping);
                    }
                }

                // The delete, the mappings and the employee updates all travel in one list, in the
                // order they were added.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, listDataMapping));
            }
            catch (Exception ex)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, ex.Message));
            }
        }


    }
}
