using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Catalog queries of the report service (FWReportService / FWReportFunction / FWReportModifyDataSet).
    /// Column names and aliases are the ones the calling code reads.
    /// </summary>
    public partial class FCADBQueries
    {
        static partial void AddGetQueriesReports()
        {
            // {0} a whole query the caller built (its values already in IN-list parameters): run as it is.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectMiscQuery, new LANRERIAQuery("{0}"));

            #region Report definitions
            // {0} extra filter (" And objectID = n" or empty): the reports, newest definition first by name.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.ReportDataReportMasterForObject, new LANRERIAQuery(" Select ID, ObjectID, ReportName, FileName, Heading, SubHeading, IsDefault, IsPredefined, Inactive, ViewClientType, ImageName, DesignPrintFormat, IsLANRERIAPivot "
                + " From RptDataReportMaster Where 1 = 1 {0} Order By ReportName "));

            // {0} menu (ObjectID): the filter controls of the menu's reports, in their order.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.ReportDataFilterQueryDataOnObjectID, new LANRERIAQuery(" Select ID, ControlName, Caption, Operator, FltCriterion, FilterFieldName, ParamName, ComboItems, DefaultValue, AllowMultiSelect, FltName, Sequence "
                + " From RptDataFilterMaster Where ObjectID = {0} Order By Sequence "));

            // {0} report id: the pivot columns of the report (Type is LANRERIAPivotType).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectPivotReportDetail, new LANRERIAQuery(" Select ID, Type, Name, Sequence From RptDataReportPivotMaster Where ReportID = '{0}' Order By Sequence "));

            // {0} report id: the column configuration the report views take (LANRERIAReportColumnConfiguration).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.ReportSelectReportColConfig, new LANRERIAQuery(" Select Name, Caption, DataType, DecimalPoints, 1 As Visible From RptDataColumnDetail Where ReportID = '{0}' Order By Sequence "));

            // {0} query id: a data report query.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.Display_ReportQuery, new LANRERIAQuery(" Select ID, QueryNameDescription, SelectClause, Query From RptDataQueryMaster Where ID = '{0}' "));
            #endregion

            // {0} a filter the caller builds (or none): the item units with their decimal places, read with the
            // currencies when a request first sets how amounts are written (APIExtendedData.SetCurrencyInfo).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectItemUnitInfo, new LANRERIAQuery(" Select ID, Name, Code, DecimalPoint As DecimalPlaces From MstItemUnit Where 1 = 1 {0} "));

            #region Document print formats
            // {0} extra filter (" and ... And ID = '...'"): the print formats.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.ReportDocReportObjectWiseReportName, new LANRERIAQuery(" Select ID, ObjectID, ReportName, FileName, IsDefault, IsPredefined, Heading, SubHeading, FixLineInDetail, Inactive, DefNoOfCopies, "
                + " LineItemBased, IsDefaultForAuthorization, NextAutoCallID, IsFreezed, BusinessVertical From RptDocReportMaster Where 1 = 1 {0} Order By ReportName "));

            // The query lines of every print format, with the names of their queries.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.ReportDocReportDetail, new LANRERIAQuery(" Select D.ID, D.ReportID, D.DesignerQueryID, Q1.QueryNameDescription As DesignerDescription, D.DataQueryID, Q2.QueryNameDescription As DataQueryDescription, "
                + " D.TableName, D.QueryExecutionType, D.OrderByClause, D.WhereInColumn From RptDocReportDetail D Left Outer Join RptDocQueryMaster Q1 On Q1.ID = D.DesignerQueryID "
                + " Left Outer Join RptDocQueryMaster Q2 On Q2.ID = D.DataQueryID Order By D.ReportID, D.Sequence "));
            #endregion

            #region Views and charts
            // {0} extra filter (" And RptDataReportMaster.ObjectID = n" or empty): the views of the reports.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.ReportDataViewDetailForObject, new LANRERIAQuery(" Select V.ID, V.ReportID, V.ViewName, V.ViewClientType, V.IsDefault, V.IsPreDefined, RptDataReportMaster.ReportName "
                + " From RptDataViewDetail V Inner Join RptDataReportMaster On RptDataReportMaster.ID = V.ReportID Where 1 = 1 {0} Order By RptDataReportMaster.ReportName, V.ViewName "));

            // {0} view id: the view with its layout.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayView, new LANRERIAQuery(" Select ID, ReportID, ViewName, ViewClientType, IsDefault, ViewDetail From RptDataViewDetail Where ID = '{0}' "));

            // {0} report id: the sub-views of a pivot report.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectSubDetailViews, new LANRERIAQuery(" Select ID, ReportID, ViewName, ViewClientType, IsDefault From RptDataViewSubDetail Where ReportID = '{0}' Order By ViewName "));

            // {0} chart id: the chart with its layout.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayReportChartView, new LANRERIAQuery(" Select ID, ReportID, ChartName, IsPreDefined, ChartDetail From RptDataChartMaster Where ID = '{0}' "));
            #endregion

            #region Report custom functions
            // {0} company database, {1} document id, {2} log database: the user who entered the document (first log
            // entry) with the user's signature.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectUserDetailForDocumentID, new LANRERIAQuery(" Select Top 1 U.FullName, U.SignatureImage From {2}..LogEdit L "
                + " Inner Join {0}..UserMaster U On U.ID = L.UserID Where L.MasterVoucherID = '{1}' Order By L.TransTime "));

            // {0} company database, {1} document id, {2} authorization level: the user who authorized the document at
            // that level, with the user's signature.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectAuthSignForDocumentIDLevel, new LANRERIAQuery(" Select Top 1 U.FullName, U.SignatureImage From ETAuthorizationStatus S "
                + " Inner Join {0}..UserMaster U On U.ID = S.AuthUserID Where S.DocumentID = '{1}' And S.AuthLevel = {2} Order By S.AuthDate Desc "));

            // {0} division id: the division's logo.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectDivisionLogoForDivisionID, new LANRERIAQuery(" Select DivisionImage From MstDivision Where ID = '{0}' "));

            // {0} item id: the item's latest attached picture.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectItemImageForItemID, new LANRERIAQuery(" Select Top 1 Attachment From EtDocumentAttachment Where DocumentID = '{0}' And Attachment Is Not Null Order By RowVersion Desc "));

            // {0} tag (barcode): the picture of the item that carries it.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectTagImageForTagNo, new LANRERIAQuery(" Select Top 1 A.Attachment From MstItemBarcode B Inner Join EtDocumentAttachment A On A.DocumentID = B.ItemID "
                + " Where B.Barcode = '{0}' And A.Attachment Is Not Null Order By A.RowVersion Desc "));

            // {0} line id, {1} value column, {2} order column (both checked by IsSafeColumnName): the multi-detail values
            // of a document line, read as MultiDetValue1.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectMultiDetailForLineItem, new LANRERIAQuery(" Select {1} As MultiDetValue1 From EtStockTransMultiDetail Where VDetailID = '{0}' Order By {2} "));
            #endregion

            #region Scheduled reports
            // {0} scheduler id: the schedule with the names of its report and view.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplaySchConSchedulerMaster, new LANRERIAQuery(" Select S.*, R.ReportName, V.ViewName From ConSchedulerMaster S "
                + " Left Outer Join RptDataReportMaster R On R.ID = S.ReportID Left Outer Join RptDataViewDetail V On V.ID = S.ViewID Where S.ID = '{0}' "));
            #endregion
        }

        static partial void AddSetQueriesReports()
        {
            #region Report definitions
            // {0} menu, {1} value: the default flag of every report of the menu.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateDataReportMasterDefaultField, new LANRERIAQuery(" Update RptDataReportMaster Set IsDefault = {1} Where ObjectID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveReportMaster, new LANRERIAQuery(" Delete From RptDataReportMaster Where ID = {0}; Insert Into RptDataReportMaster (ID, ObjectID, ObjectName, ReportName, FileName, IsDefault, Heading, SubHeading, Type, DrillObjectID, "
                + " DrillObjectColumnName, DrillDataColumnName, DrillReportControlName, ParentID, Inactive, GroupSummaryDisplayPos, CellMergeDependentColumn, ViewClientType, ImageName, ReportComponentType, "
                + " DistinctRecord, DesignPrintFormat, IsFreezed, IsLANRERIAPivot, ExcludeSubHeaderInPrint, PrintUserName, PrintDateTime, SMSMobileColumn, SMSMessage, ValuationLevelinPL, DrillType) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}) "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveReportDetail, new LANRERIAQuery(" Delete From RptDataReportDetail Where ID = {0}; Insert Into RptDataReportDetail (ID, ReportID, ReportName, DesignerQueryID, DataQueryID, ExtraWhere, QueryExecutionType, OrderByClause, GroupByClause, WhereInColumn, ForDocumentPrint) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}) "));

            // {0} menu, {1} report id.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteReportColConfig, new LANRERIAQuery(" Delete From RptDataColumnDetail Where ObjectID = {0} And ReportID = {1} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveReportColConfig, new LANRERIAQuery(" Insert Into RptDataColumnDetail (ID, ObjectID, ReportID, Name, GroupCaption, Caption, DataType, DataTypeDepCol, DecimalPoints, Width, Alignment, DisplayFormat, "
                + " MergeVertical, GroupTotal, GrandTotal, Fixed, GrandTotalDepCol, Expression, DrillObjectID, DrillObjectColumnName, DrillDataColumnName, DrillReportControlName, Sequence, Band) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}) "));

            // {0} menu: the filter controls are kept per menu.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteReportFilterMaster, new LANRERIAQuery(" Delete From RptDataFilterMaster Where ObjectID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveReportFilterMaster, new LANRERIAQuery(" Delete From RptDataFilterMaster Where ID = {0}; Insert Into RptDataFilterMaster (ID, ControlName, Operator, FltName, AllowMultiSelect, FltCriterion, FilterFieldName, Sequence, ParamName, ObjectID, Caption, ObjectName, ComboItems, DefaultValue) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}) "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteDataReportDrillFilter, new LANRERIAQuery(" Delete From RptDataReportDrillFilter Where ReportID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveDataReportDrillFilter, new LANRERIAQuery(" Insert Into RptDataReportDrillFilter (ID, ReportID, TargetObject, DrillDataColumnName, DrillReportControl, TargetReportID, TargetViewID, DefaultValue) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}) "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteReportPivotMaster, new LANRERIAQuery(" Delete From RptDataReportPivotMaster Where ReportID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveDataReportPivotMaster, new LANRERIAQuery(" Insert Into RptDataReportPivotMaster (ID, ObjectID, ReportID, ReportName, Type, Name, Sequence) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}) "));

            // {0} menu, {1} viewer name.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateReportUIName, new LANRERIAQuery(" Update ConReportUIOverride Set UIName = {1} Where ObjectID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveUIOverride, new LANRERIAQuery(" Delete From ConReportUIOverride Where ObjectID = {0}; Insert Into ConReportUIOverride (ObjectID, UIName) Values ({0}, {1}) "));
            #endregion

            #region Queries
            // {0} id, {1} query, {2} description.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveDocQueryDetail, new LANRERIAQuery(" Delete From RptDocQueryMaster Where ID = {0}; Insert Into RptDocQueryMaster (ID, Query, QueryNameDescription) Values ({0}, {1}, {2}) "));

            // {0} id, {1} select clause, {2} rest of the query, {3} description.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveRptDataQueryMaster, new LANRERIAQuery(" Delete From RptDataQueryMaster Where ID = {0}; Insert Into RptDataQueryMaster (ID, SelectClause, Query, QueryNameDescription) Values ({0}, {1}, {2}, {3}) "));
            #endregion

            #region Views and charts
            // {0} id, {1} report id, {2} name, {3} client type, {4} default flag; the layout is the binary parameter (@bin0).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveReportView, new LANRERIAQuery(" Insert Into RptDataViewDetail (ID, ReportID, ViewName, ViewClientType, IsDefault, ViewDetail, ModifiedDate) Values ({0}, {1}, {2}, {3}, {4}, @bin0, GetDate()) "));

            // {0} view id: the caller sends only the id, so only the modification time is stamped.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateRptDataViewDetail, new LANRERIAQuery(" Update RptDataViewDetail Set ModifiedDate = GetDate() Where ID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteView, new LANRERIAQuery(" Delete From RptDataViewDetail Where ID = {0} "));

            // {0} view id: that view becomes its report's only default view.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateRptDataViewDetailtoSetDefault, new LANRERIAQuery(" Update RptDataViewDetail Set IsDefault = Case When ID = {0} Then 1 Else 0 End Where ReportID = (Select ReportID From RptDataViewDetail Where ID = {0}) "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveReportViewSubDetail, new LANRERIAQuery(" Insert Into RptDataViewSubDetail (ID, ReportID, ViewName, ViewClientType, IsDefault, ViewDetail, ModifiedDate) Values ({0}, {1}, {2}, {3}, {4}, @bin0, GetDate()) "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateRptDataViewSubDetail, new LANRERIAQuery(" Update RptDataViewSubDetail Set ModifiedDate = GetDate() Where ID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteSubView, new LANRERIAQuery(" Delete From RptDataViewSubDetail Where ID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateRptDataSubViewDetailtoSetDefault, new LANRERIAQuery(" Update RptDataViewSubDetail Set IsDefault = Case When ID = {0} Then 1 Else 0 End Where ReportID = (Select ReportID From RptDataViewSubDetail Where ID = {0}) "));

            // {0} format id: the format's division restrictions (company data database).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteRestrictDivisionFormFormatID, new LANRERIAQuery(" Delete From ConReportFormatRestriction Where FormatID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteRestrictDivisionMapping, new LANRERIAQuery(" Delete From ConReportFormatRestrictionMapping Where FormatID = {0} "));

            // {0} id, {1} report id, {2} view id, {3} name, {4} predefined flag; the layout is the binary parameter (@bin0).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveReportDataChartDetail, new LANRERIAQuery(" Insert Into RptDataChartMaster (ID, ReportID, ViewID, ChartName, IsPreDefined, ChartDetail, ModifiedDate) Values ({0}, {1}, {2}, {3}, {4}, @bin0, GetDate()) "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateRptDataChartDetail, new LANRERIAQuery(" Update RptDataChartMaster Set ModifiedDate = GetDate() Where ID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteChart, new LANRERIAQuery(" Delete From RptDataChartMaster Where ID = {0} "));
            #endregion

            #region Ranges
            // {0} menu, {1} category.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteConRange, new LANRERIAQuery(" Delete From ConRange Where ObjectID = {0} And IsNull(CategoryID, '') = IsNull({1}, '') "));

            // {0} id, {1} menu, {2} category, {3} from, {4} to.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConRange, new LANRERIAQuery(" Insert Into ConRange (ID, ObjectID, CategoryID, FromValue, ToValue) Values ({0}, {1}, {2}, {3}, {4}) "));
            #endregion
        }
    }
}
