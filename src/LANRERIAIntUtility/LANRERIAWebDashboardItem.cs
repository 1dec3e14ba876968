using System;
using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>A field of a widget's data and the caption shown for it.</summary>
    public class LANRERIAWebDashboardItemFieldCaption
    {
        public string Field { get; set; }
        public string Caption { get; set; }

        public LANRERIAWebDashboardItemFieldCaption()
        {
            Field = "";
            Caption = "";
        }

        public LANRERIAWebDashboardItemFieldCaption(string field, string caption)
        {
            Field = field;
            Caption = caption;
        }
    }

    /// <summary>Chart of a widget: the argument field and the series fields.</summary>
    public class LANRERIAWebDashboardItemChart
    {
        public LANRERIAWebDashboardItemFieldCaption Argument { get; set; }
        public List<LANRERIAWebDashboardItemFieldCaption> SeriesList { get; set; }

        public LANRERIAWebDashboardItemChart()
        {
            Argument = new LANRERIAWebDashboardItemFieldCaption();
            SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>();
        }
    }

    /// <summary>Fields of a notification widget's rows.</summary>
    public class LANRERIAWebDashboardItemNotification
    {
        public string Date_field { get; set; }
        public string Subject_field { get; set; }
        public string Description_field { get; set; }
    }

    /// <summary>Fields of an image list widget's rows.</summary>
    public class LANRERIAWebDashboardItemImageGallary
    {
        public string Title_field { get; set; }
        public string URL_field { get; set; }
        public string Description_field { get; set; }
    }

    /// <summary>One dashboard widget: its title, query, layout and (when loaded) its data as JSON.</summary>
    public class LANRERIAWebDashboardItem
    {
        public string Title { get; set; }
        public string Query { get; set; }
        public LANRERIADashboardWidgetDataType DataType { get; set; }
        public string Data { get; set; }
        public LANRERIAWebDashboardItemChart Chart { get; set; }
        public LANRERIAWebDashboardItemNotification Notification { get; set; }
        public LANRERIAWebDashboardItemImageGallary ImageGallary { get; set; }
        public List<LANRERIAAlignbookIntegration.AbIReportColumn> ColumnConfiguration { get; set; }

        public LANRERIAWebDashboardItem()
        {
            SetDefaultValuesAndCleanData();
        }

        /// <summary>Replaces missing parts by empty ones so that every member can be read.</summary>
        public void SetDefaultValuesAndCleanData()
        {
            if (Title == null) Title = "";
            if (Query == null) Query = "";
            if (Data == null) Data = "";
            if (Chart == null) Chart = new LANRERIAWebDashboardItemChart();
            if (Chart.Argument == null) Chart.Argument = new LANRERIAWebDashboardItemFieldCaption();
            if (Chart.SeriesList == null) Chart.SeriesList = new List<LANRERIAWebDashboardItemFieldCaption>();
            if (Notification == null) Notification = new LANRERIAWebDashboardItemNotification();
            if (ImageGallary == null) ImageGallary = new LANRERIAWebDashboardItemImageGallary();
            if (ColumnConfiguration == null) ColumnConfiguration = new List<LANRERIAAlignbookIntegration.AbIReportColumn>();
        }
    }

    /// <summary>One key figure of the dashboard.</summary>
    public class LANRERIAWebDashboardKeyFigureItem
    {
        public LANRERIADashboardKeyFigures Widget { get; set; }
        public string Description { get; set; }
        public string Data { get; set; }
    }

    /// <summary>The dashboard of a user: its widgets with their data and its key figures.</summary>
    public class LANRERIAWebDashboardInfo
    {
        public List<LANRERIAWebDashboardItem> WidgetItems { get; set; }
        public List<LANRERIAWebDashboardKeyFigureItem> KeyFigures { get; set; }

        public LANRERIAWebDashboardInfo()
        {
            WidgetItems = new List<LANRERIAWebDashboardItem>();
            KeyFigures = new List<LANRERIAWebDashboardKeyFigureItem>();
        }
    }

    /// <summary>Filter a widget's data is read with (dates as text, party and item ids).</summary>
    public class LANRERIAWebUserDashboardWidgetFilter
    {
        public string from_date { get; set; }
        public string to_date { get; set; }
        public string PartyId { get; set; }
        public string ItemId { get; set; }
    }

    /// <summary>The key figures and widgets saved for a user or group.</summary>
    public class LANRERIAWebUserDashboardMapping
    {
        public List<LANRERIADashboardKeyFigureType> KeyFigureList { get; set; }
        public List<LANRERIAWebUserDashboardMapping_Widget> WidgetList { get; set; }

        public LANRERIAWebUserDashboardMapping()
        {
            KeyFigureList = new List<LANRERIADashboardKeyFigureType>();
            WidgetList = new List<LANRERIAWebUserDashboardMapping_Widget>();
        }

        public class LANRERIAWebUserDashboardMapping_Widget
        {
            public LANRERIADashboardWidgetType WidgetType { get; set; }
            public LANRERIADashboardWidgetDataType DataType { get; set; }
            public int Sequence { get; set; }

            public LANRERIAWebUserDashboardMapping_Widget()
            {
            }

            public LANRERIAWebUserDashboardMapping_Widget(LANRERIADashboardWidgetType widgetType, LANRERIADashboardWidgetDataType dataType, int sequence)
            {
                WidgetType = widgetType;
                DataType = dataType;
                Sequence = sequence;
            }
        }
    }

    /// <summary>A key figure offered to a user and whether the user shows it.</summary>
    public class LANRERIAWebUserDashboardMappingConfiguration_KeyFigure
    {
        public LANRERIADashboardKeyFigureType KeyFigureType { get; set; }
        public bool IsApplicable { get; set; }
    }

    /// <summary>A widget offered to a user, the form it is shown in (NA: not shown) and its place.</summary>
    public class LANRERIAWebUserDashboardMappingConfiguration_Widget
    {
        public LANRERIADashboardWidgetType WidgetType { get; set; }
        public LANRERIADashboardWidgetDataType DataType { get; set; }
        public int Sequence { get; set; }
    }

    /// <summary>The dashboard layout a user saves (SaveUpdate_UserDashboardMapping).</summary>
    public class LANRERIAWebUserDashboardMappingConfiguration
    {
        public List<LANRERIAWebUserDashboardMappingConfiguration_KeyFigure> KeyFigureList { get; set; }
        public List<LANRERIAWebUserDashboardMappingConfiguration_Widget> WidgetList { get; set; }

        public LANRERIAWebUserDashboardMappingConfiguration()
        {
            SetDefaultValuesAndCleanData();
        }

        public void SetDefaultValuesAndCleanData()
        {
            if (KeyFigureList == null) KeyFigureList = new List<LANRERIAWebUserDashboardMappingConfiguration_KeyFigure>();
            if (WidgetList == null) WidgetList = new List<LANRERIAWebUserDashboardMappingConfiguration_Widget>();
            KeyFigureList.RemoveAll(x => x == null);
            WidgetList.RemoveAll(x => x == null);
        }
    }
}
