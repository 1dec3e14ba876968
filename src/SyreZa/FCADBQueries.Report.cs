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

            #region Cheques received, added to party ledgers and outstandings
            // The pending (Status 0) cheques of EtPDCCheque, with the columns every caller of both entries reads.
            const string PendingCheques = " Select P.PartyID, P.ChequeDate As PresentDate, P.CombinedVNo As VNo, P.ChequeNo, P.Amount, MstParty.Name As PartyName, MstParty.IDName, MstLedger.Name As GLName "
                + " From EtPDCCheque P Left Outer Join MstBusinessPartner MstParty On MstParty.ID = P.PartyID Left Outer Join MstLedger On MstLedger.ID = MstParty.GLID "
                + " Where ISNULL(P.Status, 0) = 0 ";

            // Those whose cheque date has come: the cheques in hand.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectPendingChequesInHand, new LANRERIAQuery(PendingCheques + " And P.ChequeDate <= GetDate() Order By P.ChequeDate "));

            // {0} as-on date: those received by that date whose cheque date is still to come (the others are in hand).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectPendingPDCNew, new LANRERIAQuery(PendingCheques + " And P.VDate <= LANRERIA_QUERY_FORMATDATE({0}) And P.ChequeDate > GetDate() Order By P.ChequeDate "));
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

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveReportDetail, new LANRERIAQuery(" Delete From RptDataReportDetail Where ID = {0} And ReportID = {1}; Insert Into RptDataReportDetail (ID, ReportID, ReportName, DesignerQueryID, DataQueryID, ExtraWhere, QueryExecutionType, OrderByClause, GroupByClause, WhereInColumn, ForDocumentPrint) "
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

            // {0} view id, {1} name; the layout is the binary parameter (@bin0).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateRptDataViewDetail, new LANRERIAQuery(" Update RptDataViewDetail Set ViewName = {1}, ViewDetail = @bin0, ModifiedDate = GetDate() Where ID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteView, new LANRERIAQuery(" Delete From RptDataViewDetail Where ID = {0} "));

            // {0} view id: that view becomes its report's only default view.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateRptDataViewDetailtoSetDefault, new LANRERIAQuery(" Update RptDataViewDetail Set IsDefault = Case When ID = {0} Then 1 Else 0 End Where ReportID = (Select ReportID From RptDataViewDetail Where ID = {0}) "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveReportViewSubDetail, new LANRERIAQuery(" Insert Into RptDataViewSubDetail (ID, ReportID, ViewName, ViewClientType, IsDefault, ViewDetail, ModifiedDate) Values ({0}, {1}, {2}, {3}, {4}, @bin0, GetDate()) "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateRptDataViewSubDetail, new LANRERIAQuery(" Update RptDataViewSubDetail Set ViewName = {1}, ViewDetail = @bin0, ModifiedDate = GetDate() Where ID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteSubView, new LANRERIAQuery(" Delete From RptDataViewSubDetail Where ID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateRptDataSubViewDetailtoSetDefault, new LANRERIAQuery(" Update RptDataViewSubDetail Set IsDefault = Case When ID = {0} Then 1 Else 0 End Where ReportID = (Select ReportID From RptDataViewSubDetail Where ID = {0}) "));

            // {0} format id: the format's division restrictions (company data database).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteRestrictDivisionFormFormatID, new LANRERIAQuery(" Delete From ConReportFormatRestriction Where FormatID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteRestrictDivisionMapping, new LANRERIAQuery(" Delete From ConReportFormatRestrictionMapping Where FormatID = {0} "));

            // {0} id, {1} report id, {2} view id, {3} name, {4} predefined flag; the layout is the binary parameter (@bin0).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveReportDataChartDetail, new LANRERIAQuery(" Insert Into RptDataChartMaster (ID, ReportID, ViewID, ChartName, IsPreDefined, ChartDetail, ModifiedDate) Values ({0}, {1}, {2}, {3}, {4}, @bin0, GetDate()) "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateRptDataChartDetail, new LANRERIAQuery(" Update RptDataChartMaster Set ChartName = {1}, ChartDetail = @bin0, ModifiedDate = GetDate() Where ID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteChart, new LANRERIAQuery(" Delete From RptDataChartMaster Where ID = {0} "));
            #endregion

            #region Print formats and scheduled reports (saved by the configuration service, company database)
            // {0} id, {1} name, {2} layout file, {3} menu, {4} predefined (0), {5} default, {6} heading, {7} sub-heading,
            // {8} company (none: every company), {9} inactive, {10} copies, {11} line item based, {12} next auto call,
            // {13} freezed, {14} business vertical, {15} fixed lines in the detail, {16} default for authorization;
            // the caller's last value ({17}, always empty) has no column.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveDocReport, new LANRERIAQuery(" Delete From RptDocReportMaster Where ID = {0}; Insert Into RptDocReportMaster (ID, ReportName, FileName, ObjectID, IsPredefined, IsDefault, Heading, SubHeading, CompanyID, Inactive, "
                + " DefNoOfCopies, LineItemBased, NextAutoCallID, IsFreezed, BusinessVertical, FixLineInDetail, IsDefaultForAuthorization) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}) "));

            // {0} format id.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteDocReportDetail, new LANRERIAQuery(" Delete From RptDocReportDetail Where ReportID = {0} "));

            // {0} id, {1} format id, {2} designer query, {3} data query, {4} table, {5} execution type (LANRERIAReportDesignMode),
            // {8} where-in column, {9} order by; the caller's {6} and {7} (always empty) have no column.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveDocReportDetail, new LANRERIAQuery(" Insert Into RptDocReportDetail (ID, ReportID, DesignerQueryID, DataQueryID, TableName, QueryExecutionType, WhereInColumn, OrderByClause) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {8}, {9}) "));

            // {0} id, {1} creation date, {2} description, {3} inactive, {4} report menu, {5} report, {6} view, {7} frequency,
            // {8} days ("1|3|"), {9} times ("...|"), {10} start, {11} end, {12} mail addresses, {13} period type, {14} days left
            // out, {15} days reported, {16} subject, {17} body, {18} report parameters (JSON), {19} data database, {20} company,
            // {21} division, {22} attachment type, {23} scheduler type, {24} DLT approval id.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveSchSchedulerMaster, new LANRERIAQuery(" Delete From ConSchedulerMaster Where ID = {0}; Insert Into ConSchedulerMaster (ID, CreationDate, Description, Inactive, ObjectID, ReportID, ViewID, ScheduleType, "
                + " ScheduleDays, ScheduleDateTimes, StartDate, EndDate, EmailIds, ReportPeriodType, ReportPeriodLessDays, ReportPeriodForDays, EmailSubject, EmailBodyText, ReportParameter, "
                + " DBName, CompanyID, DivisionID, AttachmentType, SchedulerType, DLTApprovalID) "
                + " Values ({0}, {1}, {2}, Case When {3} In ('1', 'True') Then 1 Else 0 End, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}) "));

            // {0} scheduler id.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteSchSchedulerMaster, new LANRERIAQuery(" Delete From ConSchedulerMaster Where ID = {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteSchSchedulerDetail, new LANRERIAQuery(" Delete From ConSchedulerDetail Where SchedulerID = {0} "));

            // {0} id, {1} scheduler id, {2} planned run time, {3} status (LANRERIASchedulerExecutionStatusType), {4} time it ran,
            // {5} {6} the period the run reports.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveSchSchedulerDetail, new LANRERIAQuery(" Insert Into ConSchedulerDetail (ID, SchedulerID, ScheduleTime, Status, ExecutionTime, PeriodFrom, PeriodTo) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}) "));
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
