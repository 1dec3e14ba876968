/*
 * Saves a report configuration and reads report data back. SaveReportConfiguration builds an
 * ordered list of database commands and sends them in a single SetData call. That list covers the
 * master, details, columns, filters, drill targets, pivot rows and viewer UI name, and on success
 * the cached configuration for that report is cleared. The default-flag reset is the exception: it
 * runs as its own SetData call before the batch is built. Two recursive walkers search view layout
 * XML for the first "Fields" or "Columns" block and fill a caller-supplied list with pivot or grid
 * column definitions. The remaining methods list voucher-to-base-document pairs from the menu
 * enum, load a report query together with the names of reports that use it, and fetch a view's
 * stored layout bytes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Xml;
using System.Web.Script.Serialization;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;

namespace SyreZa
{
    internal static partial class FWReportFunction
    {
        /// <summary>
        /// Walks every LANRERIAMenuMaster value and keeps voucher menus that have a non-empty
        /// ParentDocumentList and whose company document setup names a ParentDocument other than
        /// None. It emits one IDName per pair, with ID "baseCode|menuCode" built from each enum's
        /// GetHashCode and text "Base Vs Menu" taken from the resource strings. For example, base
        /// code 7 and menu code 12 give ID "7|12". strErrorInfo ends up holding whatever the last
        /// GetDocumentSetup call wrote.
        /// </summary>
        private static List<IDName> GetLinkageVouchers(APIExtendedData apiData, out string strErrorInfo)
        {
            strErrorInfo = "";
            List<IDName> lstResults = new List<IDName>();
            Array lstmenuCodes;
            lstmenuCodes = Enum.GetValues(typeof(LANRERIAMenuMaster));
            foreach (LANRERIAMenuMaster tmpMenu in lstmenuCodes)
            {
                if (!(LANRERIAConvert.GetMainMenuType(tmpMenu) == FCAUICategory.Vouchers))
                {
                    continue;
                }

                // The static ParentDocumentList is only checked for presence here; the base
                // document actually paired is the one read from the company's document setup
                // below.
                List<LANRERIAMenuMaster> lstBase = LANRERIAWebServiceStaticData.GetMenuItemProperty(tmpMenu).ParentDocumentList;
                if (lstBase == null || !(lstBase.Count > 0))
                {
                    continue;
                }

                // This setup is read through apiData, so the chosen base can differ per company;
                // the out parameter is overwritten on every iteration that reaches this line.
                LANRERIAMenuMaster BaseDoc = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, tmpMenu, out strErrorInfo).ParentDocument;
                if (BaseDoc == LANRERIAMenuMaster.None)
                {
                    continue;
                }

                // A CarInsuranceExtensionDocument base produces two entries instead of one,
                // suffixed "|0" (Service) and "|1" (Material). For example, "7|12|0" and "7|12|1",
                // so IDs from this method have either two or three '|'-separated parts.
                if (BaseDoc == LANRERIAMenuMaster.CarInsuranceExtensionDocument)
                {
                    lstResults.Add(new IDName(BaseDoc.GetHashCode() + "|" + tmpMenu.GetHashCode() + "|0", LANRERIAResourceUtility.GetStringValue(BaseDoc.ToString()) + " Vs " + LANRERIAResourceUtility.GetStringValue(tmpMenu.ToString()) + " - Service"));
         lstResults.Add(new IDName(BaseDoc.GetHashCode() + "|" + tmpMenu.GetHashCode() + "|1", LANRERIAResourceUtility.GetStringValue(BaseDoc.ToString()) + " Vs " + LANRERIAResourceUtility.GetStringValue(tmpMenu.ToString()) + " - Material"));
         continue;
        }
        lstResults.Add(new IDName(BaseDoc.GetHashCode() + "|" + tmpMenu.GetHashCode() + "", LANRERIAResourceUtility.GetStringValue(BaseDoc.ToString()) + " Vs " + LANRERIAResourceUtility.GetStringValue(tmpMenu.ToString())));
      }
      return lstResults;
    }

    /// <summary>
    /// Reads one pivot field node, whose child nodes each carry a "name" attribute that selects the
    /// property; the Value access assumes that attribute is present. Unrecognised names are
    /// ignored. area stays unset unless Area is RowArea, ColumnArea or DataArea, and the caller
    /// uses an empty area to drop the field.
    /// </summary>
    private static LANRERIAViewPivotColumnDetailInfo GetPivotColumnProperty(XmlNode xn)
    {
      var objCol = new LANRERIAViewPivotColumnDetailInfo();

      foreach (XmlNode node in xn.ChildNodes)
      {
        switch (node.Attributes["name"].Value)
        {
          case "FieldName":
            objCol.dataField = node.InnerXml;
            break;
          case "Caption":
            objCol.caption = node.InnerXml;
            break;
          case "Width":
            objCol.width = LANRERIAConvert.ToInt32(node.InnerXml);
            break;
          case "Area":
            // Maps the layout's area names to lower-case client names. DataArea also fixes the
            // summary to sum and the format to currency; any other Area text leaves all three
            // unset.
            if (node.InnerXml == "RowArea")
              objCol.area = "row";
            else if (node.InnerXml == "ColumnArea")
              objCol.area = "column";
            else if (node.InnerXml == "DataArea")
            {
              objCol.area = "data";
              objCol.summaryType = "sum";
              objCol.format = "currency";
            }
            break;
        }
      }

      return objCol;
    }

    /// <summary>
    /// Reads one grid column node by the "name" attribute of each child: VisibleIndex becomes Seq,
    /// FieldName becomes Name and Width becomes Width. A VisibleIndex below zero makes
    /// GetColumnDetailFromViewXML skip the column.
    /// </summary>
    private static LANRERIAViewColumnDetailInfo GetColumnProperty(XmlNode xn)
    {
      var objCol = new LANRERIAViewColumnDetailInfo();

      foreach (XmlNode node in xn.ChildNodes)
      {
        switch (node.Attributes["name"].Value)
        {
          case "VisibleIndex":
            objCol.Seq = LANRERIAConvert.ToInt32(node.InnerXml);
            break;
          case "FieldName":
            objCol.Name = node.InnerXml;
            break;
          case "Width":
            objCol.Width = LANRERIAConvert.ToInt32(node.InnerXml);
            break;
        }
      }

      return objCol;
    }

    /// <summary>
    /// Depth-first search for the first node whose "name" attribute is "Fields". Its children are
    /// converted with GetPivotColumnProperty, and only those with an area are appended. The guard
    /// at the top makes the call do nothing once lstColumn already has items, so only the first
    /// matching block is collected and a pre-filled list is never extended. lstColumn must be
    /// non-null, because a null list passes the guard and would fail at Add.
    /// </summary>
    internal static void GetPivotColumnDetailFromViewXML(XmlNodeList xnList, XmlNode ParentCoulmn, List<LANRERIAViewPivotColumnDetailInfo> lstColumn)
    {
      if (lstColumn != null && lstColumn.Count > 0)
      {
        return;
      }

      // On the top-level call ParentCoulmn is normally null, so the search starts by recursing
      // into the supplied node list.
      if (ParentCoulmn != null && ParentCoulmn.Attributes["name"] != null && ParentCoulmn.Attributes["name"].Value == "Fields")
      {
        foreach (XmlNode node in xnList)
        {
          var objCol = GetPivotColumnProperty(node);

          if (string.IsNullOrWhiteSpace(objCol.area))
          {
            continue;
          }

          lstColumn.Add(objCol);
        }

        return;
      }

      // Each child that has children is searched with itself as the parent. After one branch fills
      // the list, later sibling calls return at the guard.
      foreach (XmlNode node in xnList)
      {
        if (node.HasChildNodes)
        {
          GetPivotColumnDetailFromViewXML(node.ChildNodes, node, lstColumn);
        }
      }
    }

    /// <summary>
    /// Same search as the pivot version, but it looks for a "Columns" node, converts children with
    /// GetColumnProperty and drops entries whose Seq is negative.
    /// </summary>
    internal static void GetColumnDetailFromViewXML(XmlNodeList xnList, XmlNode ParentCoulmn, List<LANRERIAViewColumnDetailInfo> lstColumn)
    {
      if (lstColumn != null && lstColumn.Count > 0)
      {
        return;
      }

      if (ParentCoulmn != null && ParentCoulmn.Attributes["name"] != null && ParentCoulmn.Attributes["name"].Value == "Columns")
      {
        foreach (XmlNode node in xnList)
        {
          var objCol = GetColumnProperty(node);

          if (objCol.Seq < 0)
          {
            continue;
          }

          lstColumn.Add(objCol);
        }

        return;
      }

      foreach (XmlNode node in xnList)
      {
        if (node.HasChildNodes)
        {
          GetColumnDetailFromViewXML(node.ChildNodes, node, lstColumn);
        }
      }
    }

    /// <summary>
    /// Returns InvalidInputData for a null info. Otherwise it may first reset the default flag,
    /// then queues all commands in order and sends them in one SetData call. Any non-successful
    /// return code yields FunctionalError carrying strDebugInfo, and an exception yields
    /// FunctionalError carrying its message. The configuration cache is cleared only when the batch
    /// succeeds.
    /// </summary>
    internal static LANRERIAServiceRetObject SaveReportConfiguration(APIExtendedData apiData, LANRERIAWebReportConfigInfo info)
    {
      if (info == null)
      {
        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInputData, "InvalidInput: info");
      }

      // retResult is replaced by the batch result at the SetData call before it is read.
      LANRERIAServiceRetObject retResult = new LANRERIAServiceRetObject(LANRERIAServiceError.FunctionalError, "Error");

      List<SetDataInfo> lstSetData = new List<SetDataInfo>();

      string strDebugInfo = "";

      try
      {
        // When this report becomes the default, the default field for its report type is updated
        // with 0 in a separate, immediate SetData call. Its result is not inspected, and it runs
        // before the batch below.
        if (info.Basic.IsDefault)
        {
          LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.UpdateDataReportMasterDefaultField, new QueryParamML[]{
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.ReportType.GetHashCode()),
          _ = new QueryParamML(ParamTypeML.Int, 0)}));
        }

        // Parameters are positional, so their order must match the SaveReportMaster query. A
        // DevExpress client type is stored as SyncfusionWeb; every other type keeps its own code.
        lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.SaveReportMaster, new QueryParamML[]{
          _ = new QueryParamML(ParamTypeML.ID, info.Basic.ReportID),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.ReportType.GetHashCode()),
          _ = new QueryParamML(ParamTypeML.String, info.Basic.ReportType.ToString()),
          _ = new QueryParamML(ParamTypeML.String, info.Basic.ReportName),
          _ = new QueryParamML(ParamTypeML.String, info.Basic.FileName),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.IsDefault ? 1 : 0),
          _ = new QueryParamML(ParamTypeML.String, info.Basic.Heading),
          _ = new QueryParamML(ParamTypeML.String, info.Basic.SubHeading),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.Type),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.DrillObjectID),
          _ = new QueryParamML(ParamTypeML.String, info.Basic.DrillObjectColumnName),
          _ = new QueryParamML(ParamTypeML.String, info.Basic.DrillDataColumnName),
          _ = new QueryParamML(ParamTypeML.String, info.Basic.DrillReportControlName),
          _ = new QueryParamML(ParamTypeML.ID, null),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.Inactive ? 1 : 0),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.GroupSummaryDisplayPos),
          _ = new QueryParamML(ParamTypeML.String, info.Basic.CellMergeDependentColumn),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.ViewClientType == LANRERIADataReportViewClientType.DevExpress ? LANRERIADataReportViewClientType.SyncfusionWeb.GetHashCode() : info.Basic.ViewClientType.GetHashCode()),
          _ = new QueryParamML(ParamTypeML.String, info.Basic.ImageName),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.ReportComponentType),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.DistinctRecord ? 1 : 0),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.DesignPrintFormat ? 1 : 0),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.IsFreezed ? 1 : 0),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.IsLANRERIAPivot ? 1 : 0),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.ExcludeSubHeaderInPrint ? 1 : 0),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.PrintUserName ? 1 : 0),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.PrintDateTime ? 1 : 0),
          _ = new QueryParamML(ParamTypeML.String, info.Basic.SMSMobileColumn),
          _ = new QueryParamML(ParamTypeML.String, info.Basic.SMSMessage),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.ValuationLevelinPL.GetHashCode()),
          _ = new QueryParamML(ParamTypeML.Int, info.Basic.DrillType.GetHashCode())
        }));

        // One detail row per ReportDetail entry, each carrying the report's ID and name.
        // DesignerQuery and DataQuery must be non-null, because their id is read directly.
        foreach (var x in info.ReportDetail)
        {
          lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.SaveReportDetail, new QueryParamML[]{
              _ = new QueryParamML(ParamTypeML.ID, x.ID),
              _ = new QueryParamML(ParamTypeML.ID, info.Basic.ReportID),
              _ = new QueryParamML(ParamTypeML.String, info.Basic.ReportName),
              _ = new QueryParamML(ParamTypeML.ID, x.DesignerQuery.id),
              _ = new QueryParamML(ParamTypeML.ID, x.DataQuery.id),
              _ = new QueryParamML(ParamTypeML.String, ""),
              _ = new QueryParamML(ParamTypeML.Int, x.QueryExecutionType.GetHashCode()),

              _ = new QueryParamML(ParamTypeML.String, ""),
              _ = new QueryParamML(ParamTypeML.String, ""),

              _ = new QueryParamML(ParamTypeML.String, x.WhereInColumn),
              _ = new QueryParamML(ParamTypeML.Bool, x.ForDocumentPrint),
          }));
        }

        // Existing column configuration for this type and ID is deleted only when new columns are
        // supplied. An empty ColumnDetail therefore leaves the stored columns untouched, while a
        // non-empty one replaces them entirely.
        if (info.ColumnDetail.Count > 0)
        {
          lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.DeleteReportColConfig, new QueryParamML[] { 
            _ = new QueryParamML(ParamTypeML.Int, info.Basic.ReportType.GetHashCode()),
            _ = new QueryParamML(ParamTypeML.ID, info.Basic.ReportID)
          }));
        }

        // Display order follows list position starting at 1; for example, three columns are saved
        // as 1, 2 and 3. Each row gets a fresh Guid, so column rows are recreated on every save.
        int DispIndex = 1;
        foreach (var x in info.ColumnDetail)
        {
          lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.SaveReportColConfig, new QueryParamML[]{
              _ = new QueryParamML(ParamTypeML.ID, Guid.NewGuid()),
              _ = new QueryParamML(ParamTypeML.Int, info.Basic.ReportType.GetHashCode()),
              _ = new QueryParamML(ParamTypeML.ID, info.Basic.ReportID),
              _ = new QueryParamML(ParamTypeML.String, x.Name),
              _ = new QueryParamML(ParamTypeML.String, x.GroupCaption),
              _ = new QueryParamML(ParamTypeML.String, x.Caption),
              _ = new QueryParamML(ParamTypeML.Int, x.DataType.GetHashCode()),
              _ = new QueryParamML(ParamTypeML.String, x.DataTypeDepCol),
              _ = new QueryParamML(ParamTypeML.Int, x.DecimalPoints),
              _ = new QueryParamML(ParamTypeML.Int, 0),
              _ = new QueryParamML(ParamTypeML.Int, 0),
              _ = new QueryParamML(ParamTypeML.String, ""),
              _ = new QueryParamML(ParamTypeML.Int, x.MergeVertical ? 1 : 0),
              _ = new QueryParamML(ParamTypeML.Int, x.GroupTotal.GetHashCode()),
              _ = new QueryParamML(ParamTypeML.Int, x.GrandTotal.GetHashCode()),
              _ = new QueryParamML(ParamTypeML.Int, 0),
              _ = new QueryParamML(ParamTypeML.String, x.GrandTotalDepCol),
              _ = new QueryParamML(ParamTypeML.String, x.Expression),
              _ = new QueryParamML(ParamTypeML.Int, x.DrillObjectID),
              _ = new QueryParamML(ParamTypeML.String, x.DrillObjectColumnName),
              _ = new QueryParamML(ParamTypeML.String, x.DrillDataColumnName),
              _ = new QueryParamML(ParamTypeML.String, x.DrillReportControlName),
              _ = new QueryParamML(ParamTypeML.Int, DispIndex),
              _ = new QueryParamML(ParamTypeML.String, x.GroupName)
          }));

          DispIndex++;
        }

        // Filter rows are deleted by report type alone and then re-inserted from FilterDetail, so
        // an empty FilterDetail leaves that type with no filters. The type name passed with each
        // filter is cut to 50 characters by LeftString.
        lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.DeleteReportFilterMaster, new QueryParamML[]{
            _ = new QueryParamML(ParamTypeML.Int, info.Basic.ReportType.GetHashCode())
        }));

        foreach (var x in info.FilterDetail)
        {
          lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.SaveReportFilterMaster, new QueryParamML[] { 
              _ = new QueryParamML(ParamTypeML.ID, x.ID),
              _ = new QueryParamML(ParamTypeML.String, x.ControlName),
              _ = new QueryParamML(ParamTypeML.String, x.Operator),
              _ = new QueryParamML(ParamTypeML.String, x.FltName),
              _ = new QueryParamML(ParamTypeML.Int, x.AllowMultiSelect.GetHashCode()),
              _ = new QueryParamML(ParamTypeML.String, x.FltCriterion),
              _ = new QueryParamML(ParamTypeML.String, x.FilterFieldName),
              _ = new QueryParamML(ParamTypeML.Int, 1),
              _ = new QueryParamML(ParamTypeML.String, x.ParamName),
              _ = new QueryParamML(ParamTypeML.Int, info.Basic.ReportType.GetHashCode()),
              _ = new QueryParamML(ParamTypeML.String, x.Caption),
              _ = new QueryParamML(ParamTypeML.String, LANRERIAConvert.LeftString(info.Basic.ReportType.ToString(),50)),
              _ = new QueryParamML(ParamTypeML.String, LANRERIAConvert.GetReportComboItems(x.ComboItems)),
              _ = new QueryParamML(ParamTypeML.String, x.DefaultValue)
          }));
        }

        // Drill targets for this report ID are always deleted first, then re-inserted from
        // DrillDetail.
        lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.DeleteDataReportDrillFilter, new QueryParamML[] {
            _ = new QueryParamML(ParamTypeML.ID, info.Basic.ReportID)
        }));

        foreach (var x in info.DrillDetail)
        {
          // Entries with no target object, or with a target report or view id that is not a valid
          // GUID, are dropped without any error.
          if (x.TargetObject == LANRERIAMenuMaster.None || !LANRERIAValidateData.IsValidGUID(x.TargetReport.id) || !LANRERIAValidateData.IsValidGUID(x.TargetView.id))
          {
            continue;
          }

          lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.SaveDataReportDrillFilter, new QueryParamML[]{
              _ = new QueryParamML(ParamTypeML.ID, Guid.NewGuid()),
              _ = new QueryParamML(ParamTypeML.ID, info.Basic.ReportID),
              _ = new QueryParamML(ParamTypeML.Int, x.TargetObject.GetHashCode()),
              _ = new QueryParamML(ParamTypeML.String, x.DrillDataColumnName),
              _ = new QueryParamML(ParamTypeML.String, x.DrillReportControl),
              _ = new QueryParamML(ParamTypeML.ID, x.TargetReport.id),
              _ = new QueryParamML(ParamTypeML.ID, x.TargetView.id),
              _ = new QueryParamML(ParamTypeML.String, x.DefaultValue)
          }));

        }

        // Pivot rows are deleted on every save but re-inserted only for pivot reports, so clearing
        // IsLANRERIAPivot removes them.
        lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.DeleteReportPivotMaster, new QueryParamML[] { 
          _ = new QueryParamML(ParamTypeML.ID, info.Basic.ReportID) 
        }));

        if (info.Basic.IsLANRERIAPivot)
        {
          // Row order counts only kept entries. For example, ["A", "None", "B"] saves A as 1 and B
          // as 2, because empty strings and any casing of "NONE" are skipped before the index
          // moves.
          int PivotDispIndex = 1;
          foreach (var x in info.LANRERIAPivot.RowColumns)
          {
            if (!LANRERIAValidateData.IsValidString(x) || x.ToUpper() == "NONE")
            {
              continue;
            }

            lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.SaveDataReportPivotMaster, new QueryParamML[]{
                _ = new QueryParamML(ParamTypeML.ID, Guid.NewGuid()),
                _ = new QueryParamML(ParamTypeML.Int, info.Basic.ReportType.GetHashCode()),
                _ = new QueryParamML(ParamTypeML.ID, info.Basic.ReportID),
                _ = new QueryParamML(ParamTypeML.String, info.Basic.ReportName),
                _ = new QueryParamML(ParamTypeML.Int, LANRERIAPivotType.Row.GetHashCode()),
                _ = new QueryParamML(ParamTypeML.String, x),
                _ = new QueryParamML(ParamTypeML.Int, PivotDispIndex)
            }));

            PivotDispIndex++;
          }

          // A pivot has exactly one Column row (ColumnID) and one ColumnCaption row, both saved
          // with display index 0.
          lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.SaveDataReportPivotMaster, new QueryParamML[]{
                _ = new QueryParamML(ParamTypeML.ID, Guid.NewGuid()),
                _ = new QueryParamML(ParamTypeML.Int, info.Basic.ReportType.GetHashCode()),
                _ = new QueryParamML(ParamTypeML.ID, info.Basic.ReportID),
                _ = new QueryParamML(ParamTypeML.String, info.Basic.ReportName),
                _ = new QueryParamML(ParamTypeML.Int, LANRERIAPivotType.Column.GetHashCode()),
                _ = new QueryParamML(ParamTypeML.String, info.LANRERIAPivot.ColumnID),
                _ = new QueryParamML(ParamTypeML.Int, 0)
          }));

          lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.SaveDataReportPivotMaster, new QueryParamML[]{
                _ = new QueryParamML(ParamTypeML.ID, Guid.NewGuid()),
                _ = new QueryParamML(ParamTypeML.Int, info.Basic.ReportType.GetHashCode()),
                _ = new QueryParamML(ParamTypeML.ID, info.Basic.ReportID),
                _ = new QueryParamML(ParamTypeML.String, info.Basic.ReportName),
                _ = new QueryParamML(ParamTypeML.Int, LANRERIAPivotType.ColumnCaption.GetHashCode()),
                _ = new QueryParamML(ParamTypeML.String, info.LANRERIAPivot.ColumnCaption),
                _ = new QueryParamML(ParamTypeML.Int, 0)
          }));

          // The data index advances before validation, so skipped entries still use up a position.
          // For example, ["X", "", "Y"] saves X as 1 and Y as 3. The loop stops once the counter
          // passes 10, so at most the first ten entries are considered.
          int PivotDataDispIndex = 0;
          foreach (var x in info.LANRERIAPivot.DataColumns)
          {
            PivotDataDispIndex++;

            if (PivotDataDispIndex > 10)
            {
              break;
            }

            if (!LANRERIAValidateData.IsValidString(x))
            {
              continue;
            }

            lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.SaveDataReportPivotMaster, new QueryParamML[]{
                _ = new QueryParamML(ParamTypeML.ID, Guid.NewGuid()),
                _ = new QueryParamML(ParamTypeML.Int, info.Basic.ReportType.GetHashCode()),
                _ = new QueryParamML(ParamTypeML.ID, info.Basic.ReportID),
                _ = new QueryParamML(ParamTypeML.String, info.Basic.ReportName),
                _ = new QueryParamML(ParamTypeML.Int, LANRERIAPivotType.Data.GetHashCode()),
                _ = new QueryParamML(ParamTypeML.String, x),
                _ = new QueryParamML(ParamTypeML.Int, PivotDataDispIndex)
            }));
          }
        }


        // Maps the client type to a viewer UI name. Gantt and SyncfusionWebGantt share
        // GanttReportViewer, and every other type, including DevExpress, falls to ReportViewer.
        // The switch reads the original client type, not the value stored in the master row.
        string strLANRERIAReportViewerType = string.Empty;
        switch (info.Basic.ViewClientType)
        {
          case LANRERIADataReportViewClientType.LANRERIAPivot:
            strLANRERIAReportViewerType = "PivotReportViewer";
            break;
          case LANRERIADataReportViewClientType.LANRERIATreeList:
            strLANRERIAReportViewerType = "TreeReportViewer";
            break;
          case LANRERIADataReportViewClientType.DXDocumentFormat:
            strLANRERIAReportViewerType = "DocReportViewer";
            break;
          case LANRERIADataReportViewClientType.Gantt:
          case LANRERIADataReportViewClientType.SyncfusionWebGantt:
            strLANRERIAReportViewerType = "GanttReportViewer";
            break;
          default:
            strLANRERIAReportViewerType = "ReportViewer";
            break;
        }

        // The report UI name is updated for every client type except SyncfusionWebReporting. The
        // UI override below is queued for all types, including SyncfusionWebReporting, which gets
        // ReportViewer.
        if (info.Basic.ViewClientType != LANRERIADataReportViewClientType.SyncfusionWebReporting)
        {
          lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.UpdateReportUIName, new QueryParamML[] {
              _ = new QueryParamML(ParamTypeML.Int, info.Basic.ReportType.GetHashCode()),
              _ = new QueryParamML(ParamTypeML.String, strLANRERIAReportViewerType)
            }));
        }

          lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, LANRERIASetQuerySubType.SaveUIOverride, new QueryParamML[] {
              _ = new QueryParamML(ParamTypeML.Int, info.Basic.ReportType.GetHashCode()),
              _ = new QueryParamML(ParamTypeML.String, strLANRERIAReportViewerType)
            }));

        // All queued commands, in the order added (deletes before their re-inserts), go to the
        // company database in this single call.
        retResult = LANRERIAWebDataUtility.SetData(apiData, lstSetData);
        if (retResult.ReturnCode != LANRERIAServiceError.Successful)
        {
          return new LANRERIAServiceRetObject(LANRERIAServiceError.FunctionalError, strDebugInfo);
        }
      }
      catch (Exception ex)
      {
        return new LANRERIAServiceRetObject(LANRERIAServiceError.FunctionalError, ex.Message);
      }

      // Runs only after a successful batch, so the next read of this report type and ID reloads
      // the saved configuration; ReportID is converted with ToGuid for the cache key.
      LANRERIAWebServiceStaticData.ClearReportConfiguration(info.Basic.ReportType, LANRERIAConvert.ToGuid(info.Basic.ReportID));

      return new LANRERIAServiceRetObject(LANRERIAServiceError.Successful, "");
    }

    /// <summary>
    /// Loads one report query by QueryID. It returns null when the data call reports an error, an
    /// empty object when no rows come back, and otherwise fills the object from the first row. An
    /// exception yields an empty object with the message in strErrorInfo.
    /// </summary>
    internal static LANRERIAWebReportQueryInfo Display_ReportQuery(APIExtendedData apiData, string QueryID, out string strErrorInfo)
    {
      strErrorInfo = "";

      try
      {
        DataSet dsQueries = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.Display_ReportQuery, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { QueryID }, true, out strErrorInfo);
        if (!string.IsNullOrWhiteSpace(strErrorInfo))
        {
          return null;
        }

        if (LANRERIAValidateData.IsNotValidDataSet(dsQueries))
        {
          return new LANRERIAWebReportQueryInfo();
        }

        LANRERIAWebReportQueryInfo reportQueryInfo = new LANRERIAWebReportQueryInfo();

        DataRow drQuery = dsQueries.Tables[0].Rows[0];

        reportQueryInfo.ID = LANRERIAConvert.ToString(drQuery["ID"]);
        reportQueryInfo.Description = LANRERIAConvert.ToString(drQuery["QueryNameDescription"]);
        reportQueryInfo.SelectClause = LANRERIAConvert.ToString(drQuery["SelectClause"]);
        // OrderByClause is filled from the "Query" column, not from a column of the same name.
        reportQueryInfo.OrderByClause = LANRERIAConvert.ToString(drQuery["Query"]);
        DataSet drReports = null;
        Guid guidQueryID;
        // The used-by lookup runs only when QueryID parses as a Guid. Otherwise drReports stays
        // null and the validity check below skips the list, leaving lstUsedIn as constructed.
        if (Guid.TryParse(QueryID, out guidQueryID))
        {
          drReports = FWDataFunctions.GetMiscData("Select Distinct RptDataReportMaster.ReportName " +
                " from RptDataReportDetail Det  LEFT OUTER JOIN RptDataReportMaster ON RptDataReportMaster.ID = Det.ReportID  Where Det.DesignerQueryID = '" + QueryID + "' OR Det.DataQueryID = '" + QueryID + "'",
                LANRERIAWebServerConfiguration.GetCompanyDBName(null), out strErrorInfo);
        }

        // If GetMiscData fails, strErrorInfo carries its message but the already-filled query info
        // is still returned. Each distinct report name whose detail uses this query as designer or
        // data query is added.
        if (!LANRERIAValidateData.IsNotValidDataSet(drReports))
        {
          foreach (DataRow drRow in drReports.Tables[0].Rows)
          {
            reportQueryInfo.lstUsedIn.Add(LANRERIAConvert.ToString(drRow["ReportName"]));
          }
        }

        return reportQueryInfo;
      }
      catch (Exception ex)
      {
        strErrorInfo = ex.Message;
        return new LANRERIAWebReportQueryInfo();
      }
    }

    /// <summary>
    /// Returns the stored layout bytes of the view, or null on error, when no row is found, or on
    /// any exception. IsPivot is true only for the LANRERIAPivot client type.
    /// </summary>
    internal static byte[] GetReportViewLayout(APIExtendedData apiData, string ViewID, out bool IsPivot, out string strErrorInfo)
    {
      IsPivot = false;
      strErrorInfo = "";

      try
      {
        DataSet dsReportQueryView = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayView, LANRERIAWebServerConfiguration.GetCompanyDBName(null), new object[] { ViewID }, true, out strErrorInfo);
        if (!string.IsNullOrWhiteSpace(strErrorInfo))
        {
          return null;
        }

        if (LANRERIAValidateData.IsNotValidDataSet(dsReportQueryView))
        {
          return null;
        }

        DataRow drView = dsReportQueryView.Tables[0].Rows[0];

        // The stored ViewClientType integer is compared with the LANRERIAPivot enum's GetHashCode
        // value.
        if (LANRERIAConvert.ToInt32(drView["ViewClientType"]) == LANRERIADataReportViewClientType.LANRERIAPivot.GetHashCode())
        {
          IsPivot = true;
        }

        // The cast requires ViewDetail to hold a byte array; a DBNull or any other type throws
        // InvalidCastException, which the catch below turns into a null result.
        return (byte[])(drView["ViewDetail"]);
      }
      catch
      {
        return null;
      }
    }
  }
}
