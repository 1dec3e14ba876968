/*
 * Builds, for one user, the list of dashboard key figures and widgets offered to that user, and
 * marks each one with what the user has already saved. The saved mapping comes from
 * FCAWebDashboard.Display_UserDashboardMapping. LANRERIAServiceUserType decides which built-in key
 * figures and widgets are offered, and extra widgets are read from the ConDashboard table of the
 * company database. Each offered widget takes its data type and sequence from the saved widget of
 * the same type, or NONE and 0 when there is none. The finished
 * FCAWebUserDashboardMappingConfiguration is serialized to JSON into the reply object, while each
 * failure along the way returns an error object through FWUtilityFunction.ReturnWithQuery.
 */
using System;
using System.Data;
using FCAIntUtility; using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        /// <summary>
        /// UserID selects whose saved mapping is read, and UserType selects which key figures and
        /// built-in widgets are offered. The method returns early when there is no session context
        /// or when either lookup reports a message; otherwise it returns the configuration
        /// serialized into JsonDataTable.
        /// </summary>
        public LANRERIAServiceRetObject Display_UserDashboardMapping(string UserID, LANRERIAServiceUserType UserType)
        {
            // Validate Session
            string ReturnMessage = string.Empty;
            // Starts as a generic error result, which the early return just below sends back
            // unchanged. The same object later carries the JSON for the success reply.
            LANRERIAServiceRetObject RetObject = new LANRERIAServiceRetObject(LANRERIAServiceError.ERR_ERROROCCURRED, "Error");
            // Session context read from the reply object; the mapping lookup below needs it, so
            // nothing further can run without it.
            APIExtendedData EData = APIExtendedData.GetExtendedData(RetObject);
            // A null context is the one path in this method that reaches the caller with the bare
            // "Error" message rather than a lookup message.
            if (EData == null)
            {
                // No session context, so the reply is the default error object built above.
                return FWUtilityFunction.ReturnWithQuery(RetObject);
            }

            // Get User Dashboard Data
            FCAWebUserDashboardMapping WebUserDashboard = FCAWebDashboard.Display_UserDashboardMapping(EData, UserID, out ReturnMessage);
            // Any non-blank message from the lookup counts as a failure, even if a mapping object
            // also came back.
            if (!string.IsNullOrWhiteSpace(ReturnMessage))
            {
                // A new error object is built here so the caller sees the lookup's own message
                // instead of the generic one.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ERR_ERROROCCURRED, ReturnMessage));
            }
            // A user with no saved mapping still gets the full list of choices. An empty mapping
            // is used instead, so every Contains and dictionary lookup below finds nothing, and
            // the result is unflagged key figures and widgets with data type NONE and sequence 0.
            if (WebUserDashboard == null)
            {
                WebUserDashboard = new FCAWebUserDashboardMapping();
            }

            // Create Configuration
            FCAWebUserDashboardMappingConfiguration UserDashboardConfiguration = new FCAWebUserDashboardMappingConfiguration();

            #region KeyFigure Configuration

            // Key figures depend only on the user type: SALES_PERSON gets SALES, PURCHASE gets
            // PURCHASE, ADMIN gets SALES, PURCHASE and FINANCE, HR gets HR, and any other type
            // gets none. Each entry's flag is true when the saved mapping's KeyFigureList already
            // holds that key figure.
            if (UserType == LANRERIAServiceUserType.SALES_PERSON)
            {
                // Example: a saved KeyFigureList of {SALES} yields one SALES entry flagged true,
                // while an empty saved list yields SALES flagged false.
                UserDashboardConfiguration.KeyFigureList.Add(new FCAWebUserDashboardMappingConfiguration_KeyFigure(FCADashboardKeyFigureType.SALES, WebUserDashboard.KeyFigureList.Contains(FCADashboardKeyFigureType.SALES)));
            }
            else if (UserType == LANRERIAServiceUserType.PURCHASE)
            {
                // PURCHASE users get the single PURCHASE key figure, flagged from the saved list
                // in the same way.
                UserDashboardConfiguration.KeyFigureList.Add(new FCAWebUserDashboardMappingConfiguration_KeyFigure(FCADashboardKeyFigureType.PURCHASE, WebUserDashboard.KeyFigureList.Contains(FCADashboardKeyFigureType.PURCHASE)));
            }
            else if (UserType == LANRERIAServiceUserType.ADMIN)
            {
                // ADMIN's three entries are added in the order SALES, PURCHASE, FINANCE, and they
                // keep that order in the serialized list.
                UserDashboardConfiguration.KeyFigureList.Add(new FCAWebUserDashboardMappingConfiguration_KeyFigure(FCADashboardKeyFigureType.SALES, WebUserDashboard.KeyFigureList.Contains(FCADashboardKeyFigureType.SALES)));
                UserDashboardConfiguration.KeyFigureList.Add(new FCAWebUserDashboardMappingConfiguration_KeyFigure(FCADashboardKeyFigureType.PURCHASE, WebUserDashboard.KeyFigureList.Contains(FCADashboardKeyFigureType.PURCHASE)));
                UserDashboardConfiguration.KeyFigureList.Add(new FCAWebUserDashboardMappingConfiguration_KeyFigure(FCADashboardKeyFigureType.FINANCE, WebUserDashboard.KeyFigureList.Contains(FCADashboardKeyFigureType.FINANCE)));
            }
            else if (UserType == LANRERIAServiceUserType.HR)
            {
                // HR is offered only the HR key figure here, although its widget list below spans
                // the Generic, Sales and HR/Admin groups.
                UserDashboardConfiguration.KeyFigureList.Add(new FCAWebUserDashboardMappingConfiguration_KeyFigure(FCADashboardKeyFigureType.HR, WebUserDashboard.KeyFigureList.Contains(FCADashboardKeyFigureType.HR)));
            }

            #endregion

            #region Widget Configuration

            // Every widget block reuses this variable. Each Add reads FWType both as the widget
            // type and as the dictionary key for its saved settings, so FWType must be set just
            // before each Add.
            FCADashboardWidgetType FWType;
            // Group label stamped on each following widget until it is reassigned; branches that
            // span several groups reset it before each group.
            string WidgetGroup;

            // Convert Predefined List into Dictionary
            System.Collections.Generic.Dictionary<FCADashboardWidgetType, FCAWebUserDashboardMapping.FCAWebUserDashboardMapping_Widget> PredefinedWidgets = new System.Collections.Generic.Dictionary<FCADashboardWidgetType, FCAWebUserDashboardMapping.FCAWebUserDashboardMapping_Widget>();
            // Indexes the saved widgets by type so each offered widget can look up its saved data
            // type and sequence in one step.
            foreach (var Widget in WebUserDashboard.WidgetList)
            {
                // Entries of type NONE are skipped, and for a repeated type only the first
                // occurrence is kept, so Dictionary.Add never sees a duplicate key. Example: a
                // saved list [NONE, SALES_MODULE_TOP_6_ITEMS with sequence 2,
                // SALES_MODULE_TOP_6_ITEMS with sequence 5] gives one entry for
                // SALES_MODULE_TOP_6_ITEMS with sequence 2.
                if (Widget.WidgetType != FCADashboardWidgetType.NONE && !PredefinedWidgets.ContainsKey(Widget.WidgetType))
                {
                    // The whole saved widget object is stored, but later code reads only its
                    // DataType and Sequence.
                    PredefinedWidgets.Add(Widget.WidgetType, Widget);
                }
            }

            // Generic
            if (UserType == LANRERIAServiceUserType.SALES_PERSON)
            {
                // SALES_PERSON is offered nine built-in widgets, all in the Sales group, in the
                // order added here.
                WidgetGroup = "Sales";

                // Sales 
                FWType = FCADashboardWidgetType.SALES_MODULE_MONTHWISE;
                // Every widget Add follows this pattern: the group, type and display title are
                // fixed here, and the data type and sequence come from the saved widget of the
                // same type, or NONE and 0 when the user never saved it. Example: a saved
                // SALES_MODULE_MONTHWISE with sequence 4 gives this entry sequence 4; without it
                // the entry gets sequence 0.
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Last 6 Months Sales/Collection",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_ITEMS;
                // Each ternary checks ContainsKey before indexing, because the dictionary indexer
                // throws KeyNotFoundException for a type the user never saved.
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Sales Items",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_SALESPERSON;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Salesman",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_BRANCH;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Sales Branch",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_GROUP;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Sales Group",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_BRAND;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Sales Brand",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_CUSTOMER;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Customer",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_CUSTOMER_OVERDUE;
                // Titles are plain display strings. Changing one alters only the text shown,
                // because saved settings are matched by FWType.
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Customer On Watch",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_RECEIVABLE_AGEING_SUMMARY;
                // Last widget for SALES_PERSON. Control then skips to the custom-widget step that
                // runs for every user type.
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Sales Ageing Summary",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));
            }
            else if (UserType == LANRERIAServiceUserType.PURCHASE)
            {
                // PURCHASE is offered eight built-in widgets in the Purchase group. Unlike the
                // Sales list, it has no top-salesperson entry.
                WidgetGroup = "Purchase";

                // Purchase 
                FWType = FCADashboardWidgetType.PURCHASE_MODULE_MONTHWISE;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Last 6 Months Purchase/Payments",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.PURCHASE_MODULE_TOP_6_ITEMS;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Purchase Items",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.PURCHASE_MODULE_TOP_6_BRANCH;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Purchase Branch",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.PURCHASE_MODULE_TOP_6_GROUP;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Purchase Group",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.PURCHASE_MODULE_TOP_6_BRAND;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Purchase Brand",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.PURCHASE_MODULE_TOP_6_CUSTOMER;
                // The enum member reads CUSTOMER while the title reads Vendor. Only the title is
                // shown, and saved settings are still matched by the enum value.
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Vendor",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.PURCHASE_MODULE_TOP_6_CUSTOMER_OVERDUE;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Vendor On Watch",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.PURCHASE_MODULE_RECEIVABLE_AGEING_SUMMARY;
                // The purchase ageing summary closes the PURCHASE branch, after which the
                // custom-widget step runs.
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Purchase Ageing Summary",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));
            }
            else if (UserType == LANRERIAServiceUserType.HR)
            {
                // HR gets twenty built-in widgets: four Generic, thirteen Sales (the nine shared
                // Sales entries plus four For Salesman variants) and three HR/Admin. WidgetGroup
                // is switched before each group.
                WidgetGroup = "Generic";

                // Generic 
                FWType = FCADashboardWidgetType.GLOBAL_WORKFLOW_PENDING_APPROVAL;
                // The Generic group opens with the pending-approval widget, and the same four
                // Generic entries appear in the same order in the fallback branch below.
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Pending Approval",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.GLOBAL_NEWS_NOTIFICATION;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "News & Notifications",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.GLOBAL_HOLIDAY_LIST;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Holiday List",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.GLOBAL_IMAGE_GALLERY;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Image Gallery",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));


                // Reassigning WidgetGroup here puts every following Add in the Sales group until
                // the next reassignment.
                WidgetGroup = "Sales";
                // Sales 
                FWType = FCADashboardWidgetType.SALES_MODULE_MONTHWISE;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Last 6 Months Sales/Collection",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_ITEMS;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Sales Items",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_SALESPERSON;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Salesman",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_BRANCH;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Sales Branch",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_GROUP;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Sales Group",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_BRAND;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Sales Brand",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_CUSTOMER;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Customer",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_CUSTOMER_OVERDUE;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Customer On Watch",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_RECEIVABLE_AGEING_SUMMARY;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Sales Ageing Summary",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_USER_MONTHWISE;
                // The four SALES_MODULE_USER_* widgets are offered only in this HR branch; neither
                // the SALES_PERSON branch nor the fallback branch adds them.
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Last 6 Months Sales - For Salesman",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_USER_TOP_6_ITEMS;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Sales Items - For Salesman",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_USER_TOP_6_GROUP;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Sales Group - For Salesman",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_USER_TOP_6_BRAND;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Sales Brand - For Salesman",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));


                // These HR/Admin widgets match the three that close the fallback branch, in the
                // same order.
                WidgetGroup = "HR/Admin";
                // HR/Admin 
                FWType = FCADashboardWidgetType.HR_MODULE_PAYOUT_MONTHWISE;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Last 6 Months - Payouts",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.HR_MODULE_STRENGTH_MONTHWISE;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Last 6 Months - Strength",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.HR_MODULE_NEWJOINEE_EOS;
                // Last built-in widget for HR. Control then continues to the custom-widget step.
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Last 6 Months - New Joining/EOS",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));
            }
            else
            {
                // Fallback for ADMIN and for any user type not matched above. It offers 27
                // built-in widgets: four Generic, nine Sales, eight Purchase, three Finance and
                // three HR/Admin.
                WidgetGroup = "Generic";

                // Generic 
                FWType = FCADashboardWidgetType.GLOBAL_WORKFLOW_PENDING_APPROVAL;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Pending Approval",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.GLOBAL_NEWS_NOTIFICATION;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "News & Notifications",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.GLOBAL_HOLIDAY_LIST;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Holiday List",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.GLOBAL_IMAGE_GALLERY;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Image Gallery",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                // The same nine Sales entries as the SALES_PERSON branch, with the same types,
                // titles and order.
                WidgetGroup = "Sales";
                // Sales 
                FWType = FCADashboardWidgetType.SALES_MODULE_MONTHWISE;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Last 6 Months Sales/Collection",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_ITEMS;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Sales Items",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_SALESPERSON;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Salesman",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_BRANCH;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Sales Branch",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_GROUP;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Sales Group",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_BRAND;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Sales Brand",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_CUSTOMER;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Customer",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_TOP_6_CUSTOMER_OVERDUE;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Customer On Watch",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.SALES_MODULE_RECEIVABLE_AGEING_SUMMARY;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Sales Ageing Summary",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                // The same eight Purchase entries as the PURCHASE branch, with the same titles and
                // order.
                WidgetGroup = "Purchase";
                // Purchase 
                FWType = FCADashboardWidgetType.PURCHASE_MODULE_MONTHWISE;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Last 6 Months Purchase/Payments",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.PURCHASE_MODULE_TOP_6_ITEMS;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Purchase Items",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.PURCHASE_MODULE_TOP_6_BRANCH;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Purchase Branch",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.PURCHASE_MODULE_TOP_6_GROUP;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Purchase Group",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.PURCHASE_MODULE_TOP_6_BRAND;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Purchase Brand",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.PURCHASE_MODULE_TOP_6_CUSTOMER;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Vendor",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.PURCHASE_MODULE_TOP_6_CUSTOMER_OVERDUE;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Top 6 Vendor On Watch",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.PURCHASE_MODULE_RECEIVABLE_AGEING_SUMMARY;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Purchase Ageing Summary",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));


                // Finance widgets appear only in this fallback branch, so among the user types
                // named in the key-figure block only ADMIN is offered them.
                WidgetGroup = "Finance";
                // Finance 
                FWType = FCADashboardWidgetType.FINANCE_MODULE_EXPENSES_MONTHWISE;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Last 6 Months - Month wise Indirect/Direct Expenses",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.FINANCE_MODULE_CURRENTLYABILITIZ_MONTHWISE;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Last 6 Months - Month wise Current Liabilty/Assets",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.FINANCE_MODULE_CASHFLOW_MONTHWISE;
                // Third and last Finance widget; the HR/Admin group follows.
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Last 6 Months - Cash Inflow/Outflow",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));


                // This HR/Admin block matches the one in the HR branch.
                WidgetGroup = "HR/Admin";
                // HR/Admin 
                FWType = FCADashboardWidgetType.HR_MODULE_PAYOUT_MONTHWISE;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Last 6 Months - Payouts",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.HR_MODULE_STRENGTH_MONTHWISE;
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Last 6 Months - Strength",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));

                FWType = FCADashboardWidgetType.HR_MODULE_NEWJOINEE_EOS;
                // Last built-in widget of the fallback branch. The custom widgets below are
                // appended after it.
                UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, "Last 6 Months - New Joining/EOS",
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));
            }

            // Custom 
            WidgetGroup = "Custom";
            // Custom widgets are read from every row of ConDashboard in the company database, for
            // every user type, and appended after the built-in ones. This call overwrites
            // ReturnMessage through its out parameter.
            DataSet DS_CustomWidgetList = FWDataFunctions.GetMiscData("Select * from ConDashboard", LANRERIAWebServerConfiguration.GetCompanyDBName(null), out ReturnMessage, true);
            // A non-blank message aborts the whole reply and discards the key figures and built-in
            // widgets already built.
            if (!string.IsNullOrWhiteSpace(ReturnMessage))
            {
                // As with the mapping lookup failure, the message from GetMiscData becomes the
                // error text returned to the caller.
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.ERR_ERROROCCURRED, ReturnMessage));
            }
            // Rows are read only when the validity check does not flag the data set; otherwise the
            // reply carries the built-in widgets alone.
            if (!LANRERIAValidateData.IsNotValidDataSet(DS_CustomWidgetList))
            {
                // Only the first table of the result is read, and its rows are appended in the
                // order they are returned.
                foreach (DataRow DR_Widget in DS_CustomWidgetList.Tables[0].Rows)
                {
                    // The stored integer is cast straight to FCADashboardWidgetType. A C# enum
                    // cast does not check the range, so an integer with no named member still
                    // becomes a value of the enum.
                    FWType = (FCADashboardWidgetType)LANRERIAConvert.ToInt32(DR_Widget["WidgetType"]);
                    // A custom row whose type matches a saved widget takes that widget's data type
                    // and sequence, just like the built-in entries, and its title comes from the
                    // row's Title column. A row whose type equals a built-in type that was already
                    // added produces a second entry for it, because nothing here removes
                    // duplicates.
                    UserDashboardConfiguration.WidgetList.Add(new FCAWebUserDashboardMappingConfiguration_Widget(WidgetGroup, FWType, LANRERIAConvert.ToString(DR_Widget["Title"]),
                    PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].DataType : FCADashboardWidgetDataType.NONE, PredefinedWidgets.ContainsKey(FWType) ? PredefinedWidgets[FWType].Sequence : 0));
                }
            }


            #endregion

            // The configuration is serialized whole, so key figures and widgets reach the caller
            // in the order they were added above.
            RetObject.JsonDataTable = LANRERIAConvert.ClassToJson(UserDashboardConfiguration);
            // The object created at the start as an error now carries the JSON and is passed to
            // ReturnOK, whose result is returned as the reply.
            return LANRERIAWebGenericFunction.ReturnOK(RetObject);
        }
    }
}
