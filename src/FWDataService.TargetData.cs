/*
 * Saves the per-period targets of one target template. SaveTargetData loads the template named by
 * the filter and queues a delete of that template's existing targets that match the filter's
 * criterion. It then turns each detail row's twenty target columns into dated insert commands
 * according to the template's periodicity. All commands go in one list to
 * LANRERIAWebDataUtility.SetData, whose result is returned. Invalid input, a missing context or
 * template, and any exception come back as unsuccessful results through
 * FWUtilityFunction.ReturnWithQuery.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Transactions;
using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        public LANRERIAServiceRetObject SaveTargetData(LANRERIAWebTargetFilter filter, List<LANRERIAWebTargetDetail> lstDetail)
        {
            // Both arguments are checked before any context is looked up; an empty detail list
            // passes and yields only the delete command.
            if (filter == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.INVALID_INPUT_PARAMETERS, "InvalidInput: filter"));
            }
            if (lstDetail == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.INVALID_INPUT_PARAMETERS, "InvalidInput: lstDetail"));
            }
            string _ErrorMessage = string.Empty;
            // This default failure object is handed to GetExtendedData and is returned as the
            // response when no context is obtained.
            LANRERIAServiceRetObject retval = new LANRERIAServiceRetObject(LANRERIAServiceError.OPERATION_UNSUCCESSFUL, "Error");
            List<SetDataInfo> SetInfo = new List<SetDataInfo>();
            try
            {
                APIExtendedData ED = APIExtendedData.GetExtendedData(retval);
                if (ED == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(retval);
                }
                // The template supplies the periodicity and the two component levels that the
                // detail rows' Level1 and Level2 refer to; only a null result is treated as
                // failure, not the error message.
                LANRERIAWebTargetTemplate info = FWDataFunctions.Display_TargetTemplate(ED, filter.TemplateID, out _ErrorMessage);
                if (info == null)
                {
                    return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OPERATION_UNSUCCESSFUL, "Invalid input TemplateID"));
                }
                // The criterion depends on the periodicity, and its delete is queued ahead of
                // every insert, so it precedes them in the list given to SetData.
                string Crit = filter.GetCrit(info.Periodicity);
                SetInfo.Add(new SetDataInfo(DatabaseType.MSSQL
                    , FCADBQueries.LANRERIASetQuerySubType.DeleteEtTarget, new QueryParamML(ParamTypeML.ID, filter.TemplateID)
                    , new QueryParamML(ParamTypeML.OtherandWithBrackets, Crit)));
                foreach (LANRERIAWebTargetDetail detail in lstDetail)
                {
                    // Each of the ten LevelNID values takes detail.Level1's id when the template's
                    // Level1 is that component level, else detail.Level2's id when Level2 is, else
                    // empty, so at most two are non-empty; a template with Level1 Party and Level2
                    // Item fills only Level7ID and Level4ID.
                    string Level1ID = info.Level1 == LANRERIATargetComponentLevel.ProductCategory ? detail.Level1.id : info.Level2 == LANRERIATargetComponentLevel.ProductCategory ? detail.Level2.id : "";
                    string Level2ID = info.Level1 == LANRERIATargetComponentLevel.ProductGroup ? detail.Level1.id : info.Level2 == LANRERIATargetComponentLevel.ProductGroup ? detail.Level2.id : "";
                    string Level3ID = info.Level1 == LANRERIATargetComponentLevel.ProductSubGroup ? detail.Level1.id : info.Level2 == LANRERIATargetComponentLevel.ProductSubGroup ? detail.Level2.id : "";
                    string Level4ID = info.Level1 == LANRERIATargetComponentLevel.Item ? detail.Level1.id : info.Level2 == LANRERIATargetComponentLevel.Item ? detail.Level2.id : "";
                    string Level5ID = info.Level1 == LANRERIATargetComponentLevel.Warehouse ? detail.Level1.id : info.Level2 == LANRERIATargetComponentLevel.Warehouse ? detail.Level2.id : "";
                    string Level6ID = info.Level1 == LANRERIATargetComponentLevel.PartyType ? detail.Level1.id : info.Level2 == LANRERIATargetComponentLevel.PartyType ? detail.Level2.id : "";
                    string Level7ID = info.Level1 == LANRERIATargetComponentLevel.Party ? detail.Level1.id : info.Level2 == LANRERIATargetComponentLevel.Party ? detail.Level2.id : "";
                    string Level8ID = info.Level1 == LANRERIATargetComponentLevel.PartyBranch ? detail.Level1.id : info.Level2 == LANRERIATargetComponentLevel.PartyBranch ? detail.Level2.id : "";
                    string Level9ID = info.Level1 == LANRERIATargetComponentLevel.TerritoryType ? detail.Level1.id : info.Level2 == LANRERIATargetComponentLevel.TerritoryType ? detail.Level2.id : "";
                    string Level10ID = info.Level1 == LANRERIATargetComponentLevel.Territory ? detail.Level1.id : info.Level2 == LANRERIATargetComponentLevel.Territory ? detail.Level2.id : "";
                    // The loop below numbers columns from 1, so iCol N reads TargetN through index
                    // N-1.
                    List<double> lstTargets = new List<double>() { detail.Target1, detail.Target2, detail.Target3, detail.Target4, detail.Target5, detail.Target6, detail.Target7, detail.Target8, detail.Target9, detail.Target10, detail.Target11, detail.Target12, detail.Target13, detail.Target14, detail.Target15, detail.Target16, detail.Target17, detail.Target18, detail.Target19, detail.Target20 };
                    for (int iCol = 1; iCol <= lstTargets.Count; iCol++)
                    {
                        // A zero target writes no row for that period.
                        if (lstTargets[iCol - 1] == 0)
                        {
                            continue;
                        }
                        // Both dates start at the database minimum, and a periodicity the switch
                        // does not handle keeps these values in the saved row.
                        DateTime FromDate = LANRERIAConvert.DBMinimumDate;
                        DateTime ToDate = LANRERIAConvert.DBMinimumDate;
                        switch (info.Periodicity)
                        {
                            case LANRERIATargetComponentPeriodicity.Financial_Year_Monthly:
                                // Only column 1 is used, covering the whole year: ForYear Y gives
                                // April 1 of Y 00:00:00 to March 31 of Y+1 23:59:59.
                                if (iCol > 1)
                                {
                                    continue;
                                }
                                FromDate = new DateTime(filter.ForYear, 4, 1, 0, 0, 0);
                                ToDate = new DateTime(filter.ForYear + 1, 3, 31, 23, 59, 59);
                                break;
                            case LANRERIATargetComponentPeriodicity.Variable:
                                if (iCol > 1)
                                {
                                    continue;
                                }
                                // The dates come straight from the filter's strings, and only
                                // column 1 is saved.
                                FromDate = LANRERIAConvert.ToDateTimeFromString(filter.FromDate);
                                ToDate = LANRERIAConvert.ToDateTimeFromString(filter.ToDate);
                                break;
                            case LANRERIATargetComponentPeriodicity.Calendar_Year_Monthly:
                                // Twelve columns map to months starting in April: iCol 1 to 9 are
                                // months iCol+3 of ForYear, and iCol 10 to 12 are months iCol-9 of
                                // ForYear+1; iCol 10 gives January 1 to January 31 23:59:59 of the
                                // next year, and DaysInMonth handles February in leap years.
                                if (iCol > 12)
                                {
                                    continue;
                                }
                                if (iCol <= 9)
                                {
                                    FromDate = new DateTime(filter.ForYear, iCol + 3, 1, 0, 0, 0);
                                    ToDate = new DateTime(filter.ForYear, iCol + 3, DateTime.DaysInMonth(filter.ForYear, iCol + 3), 23, 59, 59);
                                }
                                else
                                {
                                    FromDate = new DateTime(filter.ForYear + 1, iCol - 9, 1, 0, 0, 0);
                                    ToDate = new DateTime(filter.ForYear + 1, iCol - 9, DateTime.DaysInMonth(filter.ForYear + 1, iCol - 9), 23, 59, 59);
                                }
                                break;
                            case LANRERIATargetComponentPeriodicity.Financial_Year_Quarterly:
                                // Four quarters from April: columns 1 to 3 fall in ForYear, and
                                // column 4 is January to March of ForYear+1.
                                if (iCol > 4)
                                {
                                    continue;
                                }
                                if (iCol == 1)
                                {
                                    FromDate = new DateTime(filter.ForYear, 4, 1, 0, 0, 0);
                                    ToDate = new DateTime(filter.ForYear, 6, 30, 23, 59, 59);
                                }
                                else if (iCol == 2)
                                {
                                    FromDate = new DateTime(filter.ForYear, 7, 1, 0, 0, 0);
                                    ToDate = new DateTime(filter.ForYear, 9, 30, 23, 59, 59);
                                }
                                else if (iCol == 3)
                                {
                                    FromDate = new DateTime(filter.ForYear, 10, 1, 0, 0, 0);
                                    ToDate = new DateTime(filter.ForYear, 12, 31, 23, 59, 59);
                                }
                                else if (iCol == 4)
                                {
                                    FromDate = new DateTime(filter.ForYear + 1, 1, 1, 0, 0, 0);
                                    ToDate = new DateTime(filter.ForYear + 1, 3, 31, 23, 59, 59);
                                }
                                break;
                            case LANRERIATargetComponentPeriodicity.Financial_Year_Weekly:
                                // Weeks are counted on from the filter's start date: if
                                // GetWeekNumber returns 3 for it, column 2 gives week 4, which
                                // starts 21 days after April 1 of that date's year and ends six
                                // days later at midnight rather than 23:59:59.
                                if (iCol > 20)
                                {
                                    continue;
                                }
                                FromDate = LANRERIAConvert.ToDateTimeFromString(filter.FromDate);
                                int Week = LANRERIAConvert.GetWeekNumber(FromDate) + iCol - 1;
                                FromDate = new DateTime(FromDate.Year, 4, 1).AddDays(7 * (Week - 1));
                                ToDate = FromDate.AddDays(6);
                                break;
                        }
                        // Each saved row gets a new Guid. The level IDs go in the order 1, 2, 3,
                        // 5, 6, 7, 8, then the dates and the target, then 9, 10 and 4 last, and
                        // the SaveEtTarget query reads its parameters in that order.
                        SetInfo.Add(new SetDataInfo(DatabaseType.MSSQL, FCADBQueries.LANRERIASetQuerySubType.SaveEtTarget
                            , new QueryParamML(ParamTypeML.ID, Guid.NewGuid())
                            , new QueryParamML(ParamTypeML.ID, filter.TemplateID)
                            , new QueryParamML(ParamTypeML.ID, Level1ID)
                            , new QueryParamML(ParamTypeML.ID, Level2ID)
                            , new QueryParamML(ParamTypeML.ID, Level3ID)
                            , new QueryParamML(ParamTypeML.ID, Level5ID)
                            , new QueryParamML(ParamTypeML.ID, Level6ID)
                            , new QueryParamML(ParamTypeML.ID, Level7ID)
                            , new QueryParamML(ParamTypeML.ID, Level8ID)
                            , new QueryParamML(ParamTypeML.Date, FromDate)
                            , new QueryParamML(ParamTypeML.Date, ToDate)
                            , new QueryParamML(ParamTypeML.Double, lstTargets[iCol - 1])
                            , new QueryParamML(ParamTypeML.ID, Level9ID)
                            , new QueryParamML(ParamTypeML.ID, Level10ID)
                            , new QueryParamML(ParamTypeML.ID, Level4ID)
                            ));
                    }
                }
                // SetData's result is passed back as is, so database success or failure is decided
                // there.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(ED, SetInfo));
            }
            catch (Exception ex)
            {
                // Any exception thrown while building or saving the commands becomes an
                // unsuccessful result carrying the exception message.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.OPERATION_UNSUCCESSFUL, ex.Message));
            }
        }
    }
}
