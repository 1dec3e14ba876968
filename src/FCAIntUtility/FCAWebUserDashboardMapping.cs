/*
 * Holds a user's saved dashboard choices and the configuration offered to that user. The saved
 * mapping lists the chosen key figures and widgets, each widget with its data type and sequence.
 * The configuration classes list every offered key figure with an IsApplicable flag and every
 * offered widget with its group and title. Both top-level classes create their lists in the
 * constructor, and nothing here rejects duplicates, NONE values or repeated sequence numbers.
 */
using System;
using System.Collections.Generic;

namespace FCAIntUtility
{
    /// <summary>The key figures and widgets a user saved (read by FCAWebDashboard.Display_UserDashboardMapping).</summary>
    public class FCAWebUserDashboardMapping
    {
        /// <summary>
        /// Each entry is a key-figure type; no check stops duplicates or NONE.
        /// </summary>
        public List<FCADashboardKeyFigureType> KeyFigureList { get; set; }
        public List<FCAWebUserDashboardMapping_Widget> WidgetList { get; set; }

        /// <summary>
        /// Creating both lists here lets callers add entries at once without a null check.
        /// </summary>
        public FCAWebUserDashboardMapping()
        {
            KeyFigureList = new List<FCADashboardKeyFigureType>();
            WidgetList = new List<FCAWebUserDashboardMapping_Widget>();
        }

        /// <summary>
        /// This class has no parameterless constructor, so a widget is built only with all three
        /// values given.
        /// </summary>
        public class FCAWebUserDashboardMapping_Widget
        {
            public FCADashboardWidgetType WidgetType { get; set; }
            public FCADashboardWidgetDataType DataType { get; set; }
            /// <summary>
            /// Sequence places the widget; nothing here keeps the numbers unique or contiguous.
            /// </summary>
            public int Sequence { get; set; }

            public FCAWebUserDashboardMapping_Widget(FCADashboardWidgetType widgetType, FCADashboardWidgetDataType dataType, int sequence)
            {
                WidgetType = widgetType;
                DataType = dataType;
                Sequence = sequence;
            }
        }
    }

    /// <summary>A key figure offered to the user's role and whether the user chose it.</summary>
    public class FCAWebUserDashboardMappingConfiguration_KeyFigure
    {
        public FCADashboardKeyFigureType KeyFigureType { get; set; }
        public bool IsApplicable { get; set; }

        public FCAWebUserDashboardMappingConfiguration_KeyFigure(FCADashboardKeyFigureType keyFigureType, bool isApplicable)
        {
            KeyFigureType = keyFigureType;
            IsApplicable = isApplicable;
        }
    }

    /// <summary>A widget offered to the user's role: its group, title, the user's data type and place.</summary>
    public class FCAWebUserDashboardMappingConfiguration_Widget
    {
        public string WidgetGroup { get; set; }
        public FCADashboardWidgetType WidgetType { get; set; }
        public string Title { get; set; }
        public FCADashboardWidgetDataType DataType { get; set; }
        public int Sequence { get; set; }

        public FCAWebUserDashboardMappingConfiguration_Widget(string widgetGroup, FCADashboardWidgetType widgetType, string title, FCADashboardWidgetDataType dataType, int sequence)
        {
            WidgetGroup = widgetGroup;
            WidgetType = widgetType;
            Title = title;
            DataType = dataType;
            Sequence = sequence;
        }
    }

    /// <summary>The dashboard configuration offered to a user.</summary>
    public class FCAWebUserDashboardMappingConfiguration
    {
        public List<FCAWebUserDashboardMappingConfiguration_KeyFigure> KeyFigureList { get; set; }
        public List<FCAWebUserDashboardMappingConfiguration_Widget> WidgetList { get; set; }

        public FCAWebUserDashboardMappingConfiguration()
        {
            KeyFigureList = new List<FCAWebUserDashboardMappingConfiguration_KeyFigure>();
            WidgetList = new List<FCAWebUserDashboardMappingConfiguration_Widget>();
        }
    }
}
