using System.Linq;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Catalog queries of the configuration service (FWConfigurationService / FWConfigurationFunction).
    /// Column names and aliases are the ones the calling code reads.
    /// </summary>
    public partial class FCADBQueries
    {
        static partial void AddGetQueriesConfiguration()
        {
            #region Company
            // {0} company id, {1} user id: the company row with the user's permission and report periods (the book
            // period where the user's mapping sets none).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectCompanyDetailforCompany, new LANRERIAQuery(" Select CM.ID, CM.CompanyName, CM.DBName, CM.Alias, CM.PrnHeader, CM.LCountry, CM.Address1, CM.Address2, CM.Address3, "
                + " CM.City As CityName, CM.PIN, CM.StateID, CM.CountryID, Cast(Null As nvarchar(100)) As StateName, Cast(Null As nvarchar(100)) As CountryName, CM.PhoneNo, CM.CellNo, CM.FaxNo, CM.Email, CM.HomePage, "
                + " CM.BookPerFrom, CM.BookPerTo, CM.DivisionApplicable, CM.PAN, CM.PANCircle, CM.PANWard, CM.PANAssessOfficer, CM.TAN, CM.TDSPerson, CM.ExempNo, "
                + " CM.BusiNature, CM.EcoActCode, CM.MftCode, CM.CustomLicNo, CM.CustomSecBondNo, CM.CustomWHLicNo, CM.CustomGreenCard, CM.EstCode, CM.ESINo, CM.PFNo, CM.LogoImage, "
                + " ISNULL(MUC.PermissionFrom, CM.BookPerFrom) As PermissionPerFrom, ISNULL(MUC.PermissionTo, CM.BookPerTo) As PermissionPerTo, "
                + " ISNULL(MUC.ReportFrom, CM.BookPerFrom) As ReportFrom, ISNULL(MUC.ReportTo, CM.BookPerTo) As ReportTo "
                + " From CompanyMaster CM "
                + " Left Outer Join Mapping_User_Company MUC On MUC.CompanyID = CM.ID And MUC.UserID = '{1}' "
                + " Where CM.ID = '{0}' "));

            // {0} user id: the companies mapped to the user.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetCompanyListforUser, new LANRERIAQuery(" Select CM.ID, CM.CompanyName, CM.Alias, CM.DBName, CM.BookPerFrom, CM.BookPerTo, CM.DivisionApplicable, "
                + " MUC.PermissionFrom, MUC.PermissionTo, MUC.ReportFrom, MUC.ReportTo "
                + " From CompanyMaster CM "
                + " Inner Join Mapping_User_Company MUC On MUC.CompanyID = CM.ID "
                + " Where MUC.UserID = '{0}' "
                + " Order By CM.CompanyName "));

            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectCompanyAll, new LANRERIAQuery(" Select ID, CompanyName, Alias, DBName, BookPerFrom, BookPerTo, DivisionApplicable "
                + " From CompanyMaster "
                + " Order By CompanyName "));

            // {0} database name: one row when the server holds that database.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectAllDBNamefromServer, new LANRERIAQuery(" Select name From sys.databases Where name = '{0}' "));

            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectNoOfDistinctCompanies, new LANRERIAQuery(" Select Count(Distinct ID) As NoOfCompanies From CompanyMaster "));
            #endregion

            #region User defaults
            // {0} user id, {1} the user's group id (or the user id again): the user's defaults (UserWiseSetup
            // Type with its ControlValue), with the names of the default division and branch.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetLoginOtherInfo, new LANRERIAQuery(" Select M.UserID, M.Type, M.ControlValue, D.Name As DivisionName, B.Name As BranchName "
                + " From Map_UserOtherData M "
                + " Left Outer Join MstDivision D On Convert(nvarchar(50), D.ID) = M.ControlValue "
                + " Left Outer Join MstBranchWarehouse B On Convert(nvarchar(50), B.ID) = M.ControlValue "
                + " Where M.UserID In ('{0}', '{1}') "));
            #endregion

            #region Company and division setup
            // {0}, {1}: filters the caller builds (" And Type = 100 And DivisionID = '...' "); one row per setting,
            // each with the number of branches (MstBranchWarehouse rows of MasterType LANRERIAMenuMaster.MstBranchWarehouse).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectCompanySetup, new LANRERIAQuery(" Select ID, Type, Subtype, LANRERIAValue, Description, DivisionID, "
                + " (Select Count(1) From MstBranchWarehouse Where MasterType = " + LANRERIAMenuMaster.MstBranchWarehouse.GetHashCode() + ") As BranchCount "
                + " From CompanySetup "
                + " Where 1 = 1 {0} {1} "
                + " Order By Subtype "));

            // {0}: a filter the caller builds (" And ID = '...' ", " And ISID = '...' " or none): the currencies with
            // their decimal places and symbol.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectCurrencyInfo, new LANRERIAQuery(" Select ID, Name, Code, ISID, DecimalPoint As DecimalPlaces, CurrencySymbol As Symbol "
                + " From MstCurrency "
                + " Where 1 = 1 {0} "));

            // {0} division id: the division's locked periods.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectLockPeriod, new LANRERIAQuery(" Select PeriodFrom, PeriodTo From CompLockPeriod Where DivisionID = '{0}' Order By PeriodFrom "));

            // {0}: a filter the caller builds (" And configType = n ").
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectConfigMaster, new LANRERIAQuery(" Select configType, configValue, Description From ConfigMaster Where 1 = 1 {0} "));
            #endregion

            #region Message templates
            // {0}: a filter the caller builds (" And ID = '...' And ObjectID = n ").
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectMessageTemplate, new LANRERIAQuery(" Select ID, ObjectID, Name, Subject, Message, Type, IsAuto, ConditionField, ConditionOperator, ConditionValue, IsDefault, "
                + " SendToObjects, SendToFixIDs, AttachDocReportID, AttachFormat, AuthDefault, AdditionalCondition, WithDigitalSignature, DLTApprovalID "
                + " From ConMessageTemplate Where 1 = 1 {0} "));

            // {0}: a filter the caller builds (" And TableName = '...' "): the query whose columns a template may name.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectMessageQuery, new LANRERIAQuery(" Select ID, TableName, Query, WhereInClause, IDColumn, IsFreezed From ConMessageQuery Where 1 = 1 {0} "));
            #endregion

            #region UI control validation
            // {0} document (LANRERIAMenuMaster), {1} division id: one row per control and property.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayUIControlValidation, new LANRERIAQuery(" Select ID, ObjectID, ControlName, PropertyType, PropertyValue, MinDate, MaxDate, PropertyName "
                + " From ConUIControlValidation "
                + " Where ObjectID = {0} And DivisionID = '{1}' "
                + " Order By ControlName, PropertyType "));
            #endregion

            #region Menus and group permissions
            // {0} user group, {1} "(licensed module ids)", {2} a filter the caller builds (" And ObjectMaster.DTApp = 1 "),
            // {3} user id: the menu objects the group may open, in menu order.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectMenuObject, new LANRERIAQuery(" Select ObjectMaster.ID, ObjectMaster.StringID As Name, ObjectMaster.UIString, ObjectMaster.ParentID, ObjectMaster.MainGroupID, "
                + " ObjectMaster.Type, ObjectMaster.TypeName, ObjectMaster.image As ImageName, ObjectMaster.ToolTip, ObjectMaster.Remark, ObjectMaster.Sequence "
                + " From ObjectMaster "
                + " Where Exists (Select 1 From PermissionMaster Where PermissionMaster.ObjectID = ObjectMaster.ID And PermissionMaster.UserGroupID = '{0}' And PermissionMaster.AcessAllowed = 1) "
                + " And (Not Exists (Select 1 From Mapping_ObjectModule Where Mapping_ObjectModule.ObjectID = ObjectMaster.ID) "
                + "      Or Exists (Select 1 From Mapping_ObjectModule Where Mapping_ObjectModule.ObjectID = ObjectMaster.ID And Mapping_ObjectModule.ModuleID In {1})) "
                + " {2} "
                + " Order By ObjectMaster.MainGroupID, ObjectMaster.ParentID, ObjectMaster.Sequence "));

            // {0} "(licensed module ids)", {1} menu group, {2} user group, {3} a filter the caller builds: the group's
            // rights on each object of the menu group (one row per right), with its owner group's right.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectAllUserGroupPermissionNew, new LANRERIAQuery(" Select ObjectMaster.ID, ObjectMaster.StringID, ObjectGroupMaster.StringID As ParentID, "
                + " PermissionMaster.PermissionTypeID As RightTypeID, PermissionMaster.AcessAllowed, UserGroupMaster.OwnerShipID, ISNULL(OwnerPermission.AcessAllowed, 0) As ParentAcessAllowed "
                + " From PermissionMaster "
                + " Inner Join ObjectMaster On ObjectMaster.ID = PermissionMaster.ObjectID "
                + " Inner Join UserGroupMaster On UserGroupMaster.ID = PermissionMaster.UserGroupID "
                + " Left Outer Join ObjectGroupMaster On ObjectGroupMaster.ID = ObjectMaster.ParentID "
                + " Left Outer Join PermissionMaster OwnerPermission On OwnerPermission.UserGroupID = UserGroupMaster.OwnerShipID "
                + "      And OwnerPermission.ObjectID = PermissionMaster.ObjectID And OwnerPermission.PermissionTypeID = PermissionMaster.PermissionTypeID "
                + " Where PermissionMaster.UserGroupID = '{2}' And ObjectMaster.MainGroupID = {1} "
                + " And (Not Exists (Select 1 From Mapping_ObjectModule Where Mapping_ObjectModule.ObjectID = ObjectMaster.ID) "
                + "      Or Exists (Select 1 From Mapping_ObjectModule Where Mapping_ObjectModule.ObjectID = ObjectMaster.ID And Mapping_ObjectModule.ModuleID In {0})) "
                + " {3} "
                + " Order By ObjectMaster.ID, PermissionMaster.PermissionTypeID "));
            #endregion

            #region Billing setup
            // {0} division id, {1} a filter the caller builds (" And ConBillingSetup.Type = n "): the document's charges,
            // with the names of their posting ledgers.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayBillingDetails, new LANRERIAQuery(" Select ConBillingSetup.ID, ConBillingSetup.Type, ConBillingSetup.Sequence, ConBillingSetup.Description, ConBillingSetup.Component, "
                + " ConBillingSetup.CompAlias, ConBillingSetup.CompIndex, ConBillingSetup.ItemWise, ConBillingSetup.RoundOff, ConBillingSetup.RateDecimal, ConBillingSetup.DefRate, "
                + " ConBillingSetup.Calculation, ConBillingSetup.AddDeduct, ConBillingSetup.QtyAmt, ConBillingSetup.InclusiveInRate, ConBillingSetup.SepLedger, ConBillingSetup.UserWiseChange, "
                + " ConBillingSetup.GLID, GL.Name As Ledger, ConBillingSetup.SLID, SL.Name As SubLedger, "
                + " ConBillingSetup.CapitalGoodsGLID, CGL.Name As CapitalGoodsGLName, ConBillingSetup.CapitalGoodsSLID, CSL.Name As CapitalGoodsSLName "
                + " From ConBillingSetup "
                + " Left Outer Join MstLedger GL On Convert(nvarchar(50), GL.ID) = ConBillingSetup.GLID "
                + " Left Outer Join MstSubLedger SL On Convert(nvarchar(50), SL.ID) = ConBillingSetup.SLID "
                + " Left Outer Join MstLedger CGL On Convert(nvarchar(50), CGL.ID) = ConBillingSetup.CapitalGoodsGLID "
                + " Left Outer Join MstSubLedger CSL On Convert(nvarchar(50), CSL.ID) = ConBillingSetup.CapitalGoodsSLID "
                + " Where ConBillingSetup.DivisionID = '{0}' {1} "
                + " Order By ConBillingSetup.Sequence "));
            #endregion

            #region Default and payroll posting ledgers
            // {0} division id: the payroll posting ledgers of each pay component and master, with their names.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayPayPostingGLMapping, new LANRERIAQuery(" Select Mapping.CompIndex, Mapping.MapMasterID, Mapping.SalGLID, Mapping.SalSLID, Mapping.WagGLID, Mapping.WagSLID, "
                + " SalLedger.Name As SalGLName, SalSubLedger.Name As SalSLName, WagLedger.Name As WagGLName, WagSubLedger.Name As WagSLName, "
                + " ISNULL(MstBranch.Name, '') + ISNULL(MstDivision.Name, '') + ISNULL(MstDept.Name, '') As MapMasterName "
                + " From PayMapPostingGL Mapping "
                + " Left Outer Join MstLedger SalLedger On SalLedger.ID = Mapping.SalGLID "
                + " Left Outer Join MstSubLedger SalSubLedger On SalSubLedger.ID = Mapping.SalSLID "
                + " Left Outer Join MstLedger WagLedger On WagLedger.ID = Mapping.WagGLID "
                + " Left Outer Join MstSubLedger WagSubLedger On WagSubLedger.ID = Mapping.WagSLID "
                + " Left Outer Join MstBranchWarehouse MstBranch On MstBranch.ID = Mapping.MapMasterID "
                + " Left Outer Join MstDivision On MstDivision.ID = Mapping.MapMasterID "
                + " Left Outer Join PayMstCommon MstDept On MstDept.ID = Mapping.MapMasterID "
                + " Where Mapping.DivisionID = '{0}' "
                + " Order By Mapping.CompIndex, Mapping.MapMasterID "));
            #endregion

            #region List views
            // {0} the list (LANRERIAMasterListType, or the document for an edit list), {1} its kind (LANRERIAListType):
            // the layout with one row per column.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectListViewConfigNew, new LANRERIAQuery(" Select ConListView.ID, ConListView.Type, ConListView.Name, ConListView.IDColumn, ConListView.AllColumn, ConListView.TableName, "
                + " ConListView.FromClause, ConListView.WhereClause, ConListView.OrderByClause, ConListView.SearchColumn, ConListView.TransferColumn, ConListView.IsCompDB, ConListView.IsFreezed, "
                + " ConListViewColumn.ID As ColID, ConListViewColumn.Name As ColName, ConListViewColumn.Caption, ConListViewColumn.Width, ConListViewColumn.Alignment, "
                + " ConListViewColumn.ColType, ConListViewColumn.DecimalDigits "
                + " From ConListView "
                + " Inner Join ConListViewColumn On ConListViewColumn.ListViewID = ConListView.ID "
                + " Where ConListView.Type = {0} And ConListView.ListKind = {1} "
                + " Order By ConListViewColumn.Sequence "));
            // {0} grid (FCAUIGrid): the saved columns that replace the grid's default ones.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectGridInfo_FreezedOnly, new LANRERIAQuery(" Select ID, GridType, Sequence, ColumnType, Name, Caption, Width, IsPercentage, Alignment, Editable, GridName, "
                + " DataBind, SubColumnType, IsFreezed, DecimalDigit "
                + " From ConGridViewColumn Where GridType = {0} Order By Sequence "));
            #endregion

            #region Users and communication servers
            // {0} user id: the user with its group's state, its mail and SMS servers and the server's date.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayUserInfo, new LANRERIAQuery(" Select UserMaster.ID, UserMaster.UserName, UserMaster.FullName, UserMaster.Password, UserMaster.UserGroupID, UserMaster.UserType, "
                + " UserMaster.AutoLaunchUIID, UserMaster.EmpCVID, UserMaster.Address1, UserMaster.Address2, UserMaster.Address3, UserMaster.CellNo, UserMaster.City, UserMaster.StateID, "
                + " UserMaster.CountryID, UserMaster.EmailID, UserMaster.EmailPassword, UserMaster.Phone, UserMaster.DefCompany, UserMaster.FromTime, UserMaster.ToTime, UserMaster.LoginAttempt, "
                + " UserMaster.ThemeID, UserMaster.FontName, UserMaster.WeekDays, UserMaster.Status, UserMaster.ValidUpto, UserMaster.PassExpDays, UserMaster.WebAccess, UserMaster.DTAccess, "
                + " UserMaster.MobileAccess, UserMaster.IsFixed, UserMaster.AuthoritySetup, UserMaster.UserImage, UserMaster.SignatureImage, UserMaster.OTPBasedLogin, "
                + " UserMaster.MailServer, MailServer.ServerName_URL As MailServerURL, MailServer.PortNo, MailServer.SSLRequired, MailServer.TimeOut, "
                + " UserMaster.SMSServer, SMSServer.ServerName_URL As SMSURL, "
                + " ISNULL(UserGroupMaster.Active, 0) As UserGroupStatus, GETDATE() As ServerDate "
                + " From UserMaster "
                + " Left Outer Join UserGroupMaster On UserGroupMaster.ID = UserMaster.UserGroupID "
                + " Left Outer Join ConCommServerConfig MailServer On Convert(nvarchar(50), MailServer.ID) = UserMaster.MailServer "
                + " Left Outer Join ConCommServerConfig SMSServer On Convert(nvarchar(50), SMSServer.ID) = UserMaster.SMSServer "
                + " Where UserMaster.ID = '{0}' "));

            // {0} user group id: the group with its admin and active flags.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayUserGroup, new LANRERIAQuery(" Select ID, StringID, Description, IsAdmin, Active, OwnerShipID, UserType "
                + " From UserGroupMaster Where ID = '{0}' "));

            // {0} user name: where the user's one-time password goes (phone, e-mail).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectPhoneForUser, new LANRERIAQuery(" Select Phone, EmailID From UserMaster Where UserName = '{0}' "));

            // {0} user name: the user, his group and his default company's database.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.LoadUserInfo, new LANRERIAQuery(" Select UserMaster.ID, UserMaster.UserName, UserMaster.Password, UserMaster.UserGroupID, UserMaster.UserType, UserMaster.DefCompany, CompanyMaster.DBName "
                + " From UserMaster "
                + " Left Outer Join CompanyMaster On CompanyMaster.ID = UserMaster.DefCompany "
                + " Where UserMaster.UserName = '{0}' "));

            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayCommunicationConfig, new LANRERIAQuery(" Select ID, ServerDescription, ServerName_URL, PortNo, ServerType, ServerTypeName, SSLRequired, TimeOut "
                + " From ConCommServerConfig Order By ServerDescription "));
            #endregion

            #region Document setup
            // {0} division, {1} the combined division, {2} document (LANRERIAMenuMaster), {3} company database: the
            // document's setup rows of both divisions, the user-wise ones with the user's name.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayDocumentSetup, new LANRERIAQuery(" Select ConDocumentSetup.ObjectID, ConDocumentSetup.Type, ConDocumentSetup.Value, "
                + " Convert(nvarchar(36), ISNULL(ConDocumentSetup.UserID, '00000000-0000-0000-0000-000000000000')) As UserID, Convert(nvarchar(36), ConDocumentSetup.DivisionID) As DivisionID, UserMaster.UserName "
                + " From ConDocumentSetup Left Outer Join {3}..UserMaster On UserMaster.ID = ConDocumentSetup.UserID "
                + " Where ConDocumentSetup.ObjectID = {2} And ConDocumentSetup.DivisionID In ('{0}', '{1}') "));

            // {0} the document whose UDFs are kept (LANRERIAConvert.GetDocumentUDFBasedOnMenuItem), {1} division, {2} the
            // document asked for: its UDF captions in order.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectEntryAttribute, new LANRERIAQuery(" Select ID, Sequence, AttribCaption, ApplicableInChild, FieldType, AllowBlank "
                + " From ConAttributeConfig Where Type = {0} And DivisionID = '{1}' Order By Sequence "));

            // {0} document: its report launchers, one row per control passed, with the report's and view's names.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayReportLauncherConfiguration, new LANRERIAQuery(" Select ConReportLauncher.LauncherName, ConReportLauncher.TargetObjectID, "
                + " ConReportLauncher.TargetReportID, RptDataReportMaster.ReportName As TargetReportName, ConReportLauncher.TargetViewID, RptDataViewDetail.ViewName As TargetViewName, "
                + " ConReportLauncher.TargetControlName, ConReportLauncher.ValueTypeValue "
                + " From ConReportLauncher "
                + " Left Outer Join RptDataReportMaster On RptDataReportMaster.ID = ConReportLauncher.TargetReportID "
                + " Left Outer Join RptDataViewDetail On RptDataViewDetail.ID = ConReportLauncher.TargetViewID "
                + " Where ConReportLauncher.ObjectID = {0} Order By ConReportLauncher.LauncherName "));

            // The attribute and UDF set-ups kept in ConAttributeConfig, by menu type: {0} a filter the caller builds
            // (" And Sequence = n", " And DocumentType In (..)"), or for master UDFs {0} the LANRERIAMasterUDFType.
            const string AttributeColumns = " Select ID, GroupID, Sequence, AttribCaption, DependOn, ApplicableFor, DocumentType, FieldType, AskInDoc, AllowBlank, ParentID From ConAttributeConfig ";
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectLedgerAttributeProperty, new LANRERIAQuery(AttributeColumns
                + " Where Type = " + LANRERIAMenuMaster.LANRERIA_MASTER_JOURNAL_ATTRIBUTE_DEFINITION.GetHashCode() + " {0} Order By Sequence "));
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectLedgerMDAttributeProperty, new LANRERIAQuery(AttributeColumns
                + " Where Type = " + LANRERIAMenuMaster.LANRERIA_MASTER_JAA_ATTRIBUTE_DEFINITION.GetHashCode() + " {0} Order By Sequence "));
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectMasterUDFConfig, new LANRERIAQuery(AttributeColumns + " Where Type = {0} Order By Sequence "));

            // {0} division, {1} integration (AbIntegrationType), {2} bank and user filter the caller builds.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayIntegrationConfig, new LANRERIAQuery(" Select ConfigValue, Status From ConIntegrationConfig "
                + " Where DivisionID = '{0}' And IntType = {1} {2} "));

            // {0} company database, {1} kind (LANRERIADocReportType: 0 print formats, 1 report views): the default format or
            // view of each menu entry per user and division, with their names.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayConDefaultReportOverride, new LANRERIAQuery(" Select O.ID, O.ObjectID, O.UserID, U.UserName, O.DivisionID, D.Name As DivisionName, "
                + " O.ReportID, R.ReportName, O.ViewID, V.ViewName From ConDefaultReportOverride O "
                + " Left Outer Join {0}..UserMaster U On U.ID = O.UserID Left Outer Join MstDivision D On D.ID = O.DivisionID "
                + " Left Outer Join {0}..RptDocReportMaster R On R.ID = O.ReportID Left Outer Join {0}..RptDataViewDetail V On V.ID = O.ViewID "
                + " Where ({1} = 0 And O.ReportID Is Not Null) Or ({1} = 1 And O.ViewID Is Not Null) "));

            // {0} division, {1} the combined division, {2} a filter the caller builds (" And D.ObjectID = n"): the document's
            // item attribute behaviour rows with the group's and attribute's names.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayDocumentSetupDefaultSDAttribute, new LANRERIAQuery(" Select D.SetupType, D.GroupID, G.Name As GroupName, D.AttribIndex, "
                + " D.AttribID, A.Name As AttribName, D.SkipAttribute From ConDefaultSDAttribute D "
                + " Left Outer Join MstItemGroup G On G.ID = D.GroupID Left Outer Join MstItemAttribute A On A.ID = D.AttribID "
                + " Where D.DivisionID In ('{0}', '{1}') {2} Order By D.AttribIndex "));

            // {0} division, {1} a filter the caller builds (" And ObjectID = n"): the document's default sub-items by group.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectDefaultSubItem, new LANRERIAQuery(" Select D.GroupID, G.Name As GroupName, D.SubItemID, S.Name As SubItemName "
                + " From ConDefaultSubItem D Left Outer Join MstItemGroup G On G.ID = D.GroupID Left Outer Join MstItemSub S On S.ID = D.SubItemID "
                + " Where D.DivisionID = '{0}' {1} "));

            // {0} document: the item extra fields it asks for, by group.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectMapObjectItemExtin, new LANRERIAQuery(" Select GroupID, Sequence From MapObjectItemExtin Where ObjectID = {0} Order By Sequence "));

            // The label conversions of every screen, language and user.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectStringConversion, new LANRERIAQuery(" Select LanguageID, UIID, StringID, UserID, NewString From ConStringConversion Order By UIID, StringID "));
            #endregion

            #region Mail distribution lists and notifications
            // {0} filter (" and ID = '..'"): the distribution list, its members as "Name|MobileNo|Email|Fax|ID|Type#...".
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectDistributionList, new LANRERIAQuery(" Select ID, Description, Detail From MstDistributionList Where 1 = 1 {0} "));

            // {0} gallery image id: the image with its date, subject and the user types it is shown to.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayConImageGallery, new LANRERIAQuery(" Select ID, NotificationDate, Subject, UserType, GalleryImage, Inactive "
                + " From ConImageGallery Where ID = '{0}' "));

            // {0} notification id.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayConNotificationConfiguration, new LANRERIAQuery(" Select ID, NotificationDate, Subject, UserType, Description, Inactive "
                + " From ConNotificationConfiguration Where ID = '{0}' "));
            #endregion

            #region Mobile devices
            // {0} filter (" and ID = '<device id>'"): the device's registration, one row per user it serves.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayConMobileDeviceData, new LANRERIAQuery(" Select * From (Select DeviceID As ID, CompanyID, BranchID, DivisionID, WareHouseID, UserID, DeviceName, "
                + " MasterType, Prefix, ItemGroupID, TrackingTime, PriceCategoryID, PrintAddress1, PrintAddress2, PrintTinNo From ConMobileDeviceData) As Device Where 1 = 1 {0} "));
            #endregion

            #region User profile
            // {0} user name: the user's own profile (address, contact, mail and SMS servers).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectUserDetailForUser, new LANRERIAQuery(" Select ID, UserName, FullName, UserGroupID, Address1, Address2, Address3, City, StateID, CountryID, "
                + " Status, IsFixed, MailServer, SMSServer, Phone, CellNo, EmailID, EmailPassword From UserMaster Where UserName = '{0}' "));

            // {0} user id: the user's picture.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectUserImage, new LANRERIAQuery(" Select ID, UserImage From UserMaster Where ID = '{0}' "));
            #endregion

            #region User and company mapping
            // {0} user id: every company with the user's permission and report periods there (MapID empty: not mapped).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SeletCompanyListForUser, new LANRERIAQuery(" Select CompanyMaster.ID, CompanyMaster.CompanyName As Name, CompanyMaster.BookPerFrom, CompanyMaster.BookPerTo, "
                + " M.ID As MapID, M.PermissionFrom, M.PermissionTo, M.ReportFrom, M.ReportTo "
                + " From CompanyMaster Left Outer Join Mapping_User_Company M On M.CompanyID = CompanyMaster.ID And M.UserID = '{0}' Order By CompanyMaster.CompanyName "));

            // {0} company id: every user with his permission and report periods in the company.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SeletUserListForCompany, new LANRERIAQuery(" Select UserMaster.ID, UserMaster.UserName As Name, C.BookPerFrom, C.BookPerTo, "
                + " M.ID As MapID, M.PermissionFrom, M.PermissionTo, M.ReportFrom, M.ReportTo "
                + " From UserMaster Inner Join CompanyMaster C On C.ID = '{0}' "
                + " Left Outer Join Mapping_User_Company M On M.UserID = UserMaster.ID And M.CompanyID = C.ID Order By UserMaster.UserName "));
            #endregion

            #region Mobile production configuration
            // {0} product type: the tests a product type goes through, each with its value.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectMobPrdConfiguration, new LANRERIAQuery(" Select ID, ProductTypeID, ProductTypeName, TestType, TestTypeName, TestValue "
                + " From MobPrdConfiguration Where ProductTypeID = '{0}' Order By TestType "));
            #endregion

            #region Shortcut keys
            // {0} user id: the user's shortcut keys (ObjectID: LANRERIAMenuGroupMaster, Modifier and ShortKeys: key codes).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayShortCutKey, new LANRERIAQuery(" Select ID, UserID, ObjectID, ObjectName, Modifier, ShortKeys From UserShortCutKey Where UserID = '{0}' "));
            #endregion

            #region IP restriction
            // The IP addresses each user may sign in from, with the user's name.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayMapUserVsIPAddress, new LANRERIAQuery(" Select MapUserVsIPAddress.ID, MapUserVsIPAddress.UserID, UserMaster.UserName, MapUserVsIPAddress.IPAddress "
                + " From MapUserVsIPAddress Left Outer Join UserMaster On UserMaster.ID = MapUserVsIPAddress.UserID Order By UserMaster.UserName "));
            #endregion

            #region Data-level rights
            // {0} user (or user group) id: the masters the user may use, by kind (Type: LANRERIAUserVsAllowedMaster).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectUserDataLevelRights, new LANRERIAQuery(" Select ID, UserID, MapMasterID, Type From MapUserData Where UserID = '{0}' "));

            // {0} user (or user group) id: the divisions the login offers, those the data-level rights allow, or all
            // when the user has none allowed.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetDivisionListforUser, new LANRERIAQuery(" Select MstDivision.ID, MstDivision.Name, MstDivision.Code From MstDivision "
                + " Where Exists (Select ID From MapUserData Where UserID = '{0}' And Type = " + LANRERIAUserVsAllowedMaster.ATMSystemData_DivisionMaster.GetHashCode() + " And MapMasterID = MstDivision.ID) "
                + " Or Not Exists (Select ID From MapUserData Where UserID = '{0}' And Type = " + LANRERIAUserVsAllowedMaster.ATMSystemData_DivisionMaster.GetHashCode() + ") "
                + " Order By MstDivision.Name "));

            // {0} user (or user group) id: the user's defaults (Type: UserWiseSetup) with their values.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectUserDataLevelDefaultRights, new LANRERIAQuery(" Select UserID, Type, ControlValue From Map_UserOtherData Where UserID = '{0}' "));
            #endregion

            #region Grid import formats
            // {0} kind (2: a grid's import format), {1} grid (FCAUIGrid name): its saved import formats.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectImportDataConfigurationNew, new LANRERIAQuery(" Select ID As FormatID, GridName, FormatName, FormatString, EvaluationField "
                + " From ConImportData Where ImportType = {0} And GridName = '{1}' Order By FormatName "));
            #endregion

            #region Briefcase
            // {0} user id: the objects in the user's briefcase.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayConBriefcase, new LANRERIAQuery(" Select ID, ObjectID, ObjectName, Caption, ImageName, ToolTipText From ConBriefcase Where UserID = '{0}' Order By Caption "));
            #endregion

            #region Report-format restriction
            // {0}: the filter the caller builds (" and ID = '...'"): the restricted report formats.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayUserReportFormatRestriction, new LANRERIAQuery(" Select ID, ObjectID, FormatID, ReportType, Report_ViewName, NotApplicable, RestrictDivision "
                + " From ConReportFormatRestriction Where 1 = 1 {0} "));

            // The users and divisions each restricted format is mapped to (Type: LANRERIAUserReportFormatRestrictionType).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectReportFormatRestrictionMapping, new LANRERIAQuery(" Select ID, FormatID, User_DivisionID, Type From ConReportFormatRestrictionMapping "));
            #endregion

            #region Custom report management
            // The custom reports (objects 7001 to 8000) with the client each is viewed in.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.Display_ManageCustomReport, new LANRERIAQuery(" Select OM.ID, OM.StringID As ReportName, "
                + " (Select Max(RM.ViewClientType) From RptDataReportMaster RM Where RM.ObjectID = OM.ID) As ViewClientType "
                + " From ObjectMaster OM Where OM.ID >= 7001 And OM.ID <= 8000 Order By OM.ID "));
            #endregion

            #region Opening bank reconciliation
            // {0} voucher id: its bank-side rows (SNo FCAOBDetailType.BankLedger), one a cheque, with the contra ledgers' names.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayOpeningBankReconciliation, new LANRERIAQuery(" Select T.ID, T.VID, T.VDetailID, T.BranchID, T.Prefix, T.VNo, T.Suffix, T.VDate, T.GLID, T.SLID, "
                + " T.Amount, T.DebitCredit, T.ChequeNo, T.ClearingDate, T.ReferalBank As BankReference, T.Benificiery As Benificiary, T.Narration, "
                + " T.ContraGLID, GL.Name As ContraLedgerName, T.ContraSLID, SL.Name As ContraSLName, T.ContraPartyID, P.Name As ContraPartyName, T.ContraSubPartyID, SP.Name As ContraSubPartyName "
                + " From EtTransactionMaster T "
                + " Left Outer Join MstLedger GL On GL.ID = T.ContraGLID "
                + " Left Outer Join MstSubLedger SL On SL.ID = T.ContraSLID "
                + " Left Outer Join MstLedger P On P.ID = T.ContraPartyID "
                + " Left Outer Join MstSubLedger SP On SP.ID = T.ContraSubPartyID "
                + " Where T.VID = '{0}' And T.SNo = " + FCAOBDetailType.BankLedger.GetHashCode() + " Order By T.VDetailID "));
            #endregion

            #region Opening duty-drawback receivables
            // {0} voucher id: its drawback claims.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayOpeningDDB, new LANRERIAQuery(" Select ID, VID, DivisionID, BranchID, VDate, GLID, SLID, DutyDrawBack, BillNo, BillDate, Amount "
                + " From EtDDBOpening Where VID = '{0}' Order By BillDate, DutyDrawBack "));
            #endregion

            #region User, employee and salesman mapping
            // {0} the company's data database: every user with the employee (PayMstEmployee) and salesman (MstSalesTeam)
            // mapped to him there (MapCommon ID1 the user, ID2 the employee or salesman).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayUserVsEmpVsSalesmanMappingNew, new LANRERIAQuery(" Select U.ID As UserID, U.UserName, ME.ID2 As EmpID, E.Name As EmpName, MS.ID2 As SalesmanID, S.Name As SalesmanName "
                + " From UserMaster U "
                + " Left Outer Join {0}..MapCommon ME On ME.ID1 = U.ID And ME.Type = " + LANRERIAMappingType.UserVsEmployee.GetHashCode()
                + " Left Outer Join {0}..PayMstEmployee E On E.ID = ME.ID2 "
                + " Left Outer Join {0}..MapCommon MS On MS.ID1 = U.ID And MS.Type = " + LANRERIAMappingType.UserVsSalesman.GetHashCode()
                + " Left Outer Join {0}..MstSalesTeam S On S.ID = MS.ID2 "
                + " Order By U.UserName "));
            #endregion

            #region Custom menu
            // {0} user id: the objects of the user's own menu, with their captions and screens.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectUserObject, new LANRERIAQuery(" Select UO.ObjectID, UO.StringID, UO.Sequence, OM.UI, OM.image, OM.ToolTip "
                + " From UserObject UO Left Outer Join ObjectMaster OM On OM.ID = UO.ObjectID Where UO.UserID = '{0}' Order By UO.Sequence, UO.StringID "));
            #endregion

            #region Menu configuration
            // {0} a filter the caller builds (" And WebApp = 1 "), {1} user group, {2} licensed module ids: the menu objects
            // the group may open, with the caption, parent and place every user sees them in (the shared change, if any).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectMenuForMenuConfig, new LANRERIAQuery(" Select ObjectMaster.ID, ObjectMaster.StringID, ObjectMaster.MainGroupID, ObjectMaster.ParentID, ObjectMaster.Sequence, "
                + " ObjectMaster.Type, ObjectMaster.image, ISNULL(O.NewCaption, ObjectMaster.StringID) As Caption, ISNULL(O.NewParentID, Convert(nvarchar(50), ObjectMaster.ParentID)) As NewParentID, "
                + " ISNULL(O.NewSequence, ObjectMaster.Sequence) As NewSequence "
                + " From ObjectMaster "
                + " Left Outer Join ObjectMasterOverride O On O.ObjectID = ObjectMaster.ID And O.ForUserID Is Null "
                + " Where Exists (Select 1 From PermissionMaster Where PermissionMaster.ObjectID = ObjectMaster.ID And PermissionMaster.UserGroupID = '{1}' And PermissionMaster.AcessAllowed = 1) "
                + " And (Not Exists (Select 1 From Mapping_ObjectModule Where Mapping_ObjectModule.ObjectID = ObjectMaster.ID) "
                + "      Or Exists (Select 1 From Mapping_ObjectModule Where Mapping_ObjectModule.ObjectID = ObjectMaster.ID And Mapping_ObjectModule.ModuleID In ({2}))) "
                + " {0} "
                + " Order By ObjectMaster.MainGroupID, ObjectMaster.ParentID, ObjectMaster.Sequence "));
            #endregion

            #region Common mappings
            // {0} mapping kind (LANRERIAMappingType): its mappings (ID1 mapped to ID2).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectCommonMapping, new LANRERIAQuery(" Select ID, Type, TypeName, ID1, ID2, Sequence, Misc1, Misc2, Misc3 From MapCommon Where Type = {0} Order By Sequence "));
            #endregion

            #region Report launchers
            // {0} document: the reports it launches, with the controls whose values they take.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectReportLauncher, new LANRERIAQuery(" Select ID, LauncherName, TargetObjectID, TargetReportID, TargetViewID, TargetControlName, ValueType, ValueTypeValue, ObjectID "
                + " From ConReportLauncher Where ObjectID = {0} Order By LauncherName "));
            #endregion

            #region Document print formats
            // {0} company, {1} document: its active print formats (those of every company or of this one).
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetDocReportNameForObject, new LANRERIAQuery(" Select ID, ReportName From RptDocReportMaster "
                + " Where ObjectID = {1} And (CompanyID Is Null Or CompanyID = '{0}') And ISNULL(Inactive, 0) = 0 Order By ReportName "));

            // {0} the filter the caller builds (document, line-based, active, business vertical): the print formats.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.ObjectWiseDocReportName, new LANRERIAQuery(" Select ID, ObjectID, ReportName, IsDefault, DefNoOfCopies, LineItemBased, IsDefaultForAuthorization "
                + " From RptDocReportMaster Where 1 = 1 {0} Order By ReportName "));
            #endregion

            #region Users of a document
            // {0} document: the users (and groups) whose group may open it, with their status.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectUserIDNameStatusForUser, new LANRERIAQuery(" Select U.ID, U.UserName As Name, U.Status, U.UserType, U.UserGroupID From UserMaster U "
                + " Where Exists (Select 1 From PermissionMaster P Where P.UserGroupID = U.UserGroupID And P.ObjectID = {0} And P.AcessAllowed = 1) Order By U.UserName "));

            // {0} employee: the address and contacts a user made for him starts from.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetEmployeeInfoOnUserMaster, new LANRERIAQuery(" Select E.Name, E.Address1, E.Address2, E.Address3, C.Name As CityName, S.ISID As StateISID, N.ISID As CountryISID, "
                + " E.PhoneNo, E.CellNo, E.Email From PayMstEmployee E "
                + " Left Outer Join MstCity C On C.ID = E.CityID Left Outer Join MstState S On S.ID = E.StateID Left Outer Join MstCountry N On N.ID = E.CountryID "
                + " Where E.ID = '{0}' "));
            #endregion

            #region Documents needing authorisation
            // {0} division, {1} the combined division: each document's settings row (its "code,value|" list) there.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetDocumentForAuthrizationRequired, new LANRERIAQuery(" Select ObjectID, DivisionID, Value From ConDocumentSetup "
                + " Where Type = " + LANRERIADocumentControlType.Document.GetHashCode() + " And DivisionID In ('{0}', '{1}') Order By ObjectID "));
            #endregion

            #region Income-tax setup
            // {0} year: the income-tax slabs, exemptions and deduction limits of the year.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.DisplayPayConITSetup, new LANRERIAQuery(" Select * From PayConITSetup Where Year = {0} "));
            #endregion

            #region Support tickets
            // {0} a filter the caller builds (" and ID = '...'"): the highest ticket number of the tickets it keeps.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectTicketNo, new LANRERIAQuery(" Select Max(TicketNo) As TicketNo From SupportTicket Where 1 = 1 {0} "));
            #endregion

            #region Item attributes
            // {0} the filter the caller builds (group, document kinds): the item attributes (ConAttributeConfig rows of
            // Type LANRERIA_MASTER_ITEM_ATTRIBUTE) in their order.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectItemAttributeProperty, new LANRERIAQuery(" Select ID, GroupID, Sequence, AttribCaption, AllowBlank, DocumentType, ParentID "
                + " From ConAttributeConfig Where Type = " + LANRERIAMenuMaster.LANRERIA_MASTER_ITEM_ATTRIBUTE.GetHashCode() + " {0} Order By GroupID, Sequence "));
            // The item extra fields of every group (the rows SaveUpdate_ItemExtraFieldsSetup writes, Type
            // LANRERIA_MASTER_ITEM_EXTRA_FIELDS) with the name of their group or sub-group; the caller picks the group.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectItemExtinProperty, new LANRERIAQuery(" Select C.ID, C.GroupID, C.Sequence, C.AttribCaption, C.AllowBlank, C.FieldType, C.AskInDoc, G.Name As GroupName, S.Name As SubGroupName, "
                + " Case When G.ID Is Null Then 0 Else 1 End As IsGroup From ConAttributeConfig C Left Join MstItemGroup G On G.ID = C.GroupID Left Join MstItemSubGroup S On S.ID = C.GroupID "
                + " Where C.Type = " + LANRERIAMenuMaster.LANRERIA_MASTER_ITEM_EXTRA_FIELDS.GetHashCode() + " Order By C.Sequence "));
            // {0} the attribute type (LANRERIAMenuMaster): its ConAttributeConfig rows of every group.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.GetItemAttributeSetupForAllGroup, new LANRERIAQuery(" Select ID, GroupID, Sequence, AttribCaption, AllowBlank, DocumentType, ParentID "
                + " From ConAttributeConfig Where Type = {0} Order By GroupID, Sequence "));
            // {0} the filter the caller builds (group, document kinds): the item multi-detail attributes (the rows
            // SaveUpdate_ItemMultiDetailAttributeSetup writes, Type meSalesStockWiseLevelSetupVariantDetail) in their order.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectItemMultiDetAttribProperty, new LANRERIAQuery(" Select ID, GroupID, Sequence, AttribCaption, AllowBlank, DependOn, ApplicableFor, DocumentType, Axis, ControlWidth, ParentID, Length, OptionForMatrix, FieldType "
                + " From ConAttributeConfig Where Type = " + LANRERIAMenuMaster.meSalesStockWiseLevelSetupVariantDetail.GetHashCode() + " {0} Order By Sequence "));
            #endregion
        }

        static partial void AddSetQueriesConfiguration()
        {
            #region Company
            // Save_CompanyInfo: {0} ID ... {49} PFNo in the order of CompanyMaster's columns; the logo is the one
            // binary parameter (@bin0).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveCompanyMaster, new LANRERIAQuery(" Insert Into CompanyMaster (ID, CompanyName, DBName, Alias, PrnHeader, LCountry, Address1, Address2, Address3, City, PIN, StateID, CountryID, PhoneNo, CellNo, FaxNo, Email, HomePage, BookPerFrom, BookPerTo, DivisionApplicable, PAN, PANCircle, PANWard, PANAssessOfficer, TAN, TDSPerson, ExempNo, BusiNature, EcoActCode, COD, C, ExD, ExE, ExF, ExW, MedE, MedNeE, Stax, GST1, Int1, ExpCust, MftCode, CustomLicNo, CustomSecBondNo, CustomWHLicNo, CustomGreenCard, EstCode, ESINo, PFNo, LogoImage) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31}, {32}, {33}, {34}, {35}, {36}, {37}, {38}, {39}, {40}, {41}, {42}, {43}, {44}, {45}, {46}, {47}, {48}, {49}, @bin0) "));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateCompanyMaster, new LANRERIAQuery(" Update CompanyMaster Set CompanyName = {1}, DBName = {2}, Alias = {3}, PrnHeader = {4}, LCountry = {5}, Address1 = {6}, Address2 = {7}, Address3 = {8}, City = {9}, PIN = {10}, StateID = {11}, CountryID = {12}, PhoneNo = {13}, CellNo = {14}, FaxNo = {15}, Email = {16}, HomePage = {17}, BookPerFrom = {18}, BookPerTo = {19}, DivisionApplicable = {20}, PAN = {21}, PANCircle = {22}, PANWard = {23}, PANAssessOfficer = {24}, TAN = {25}, TDSPerson = {26}, ExempNo = {27}, BusiNature = {28}, EcoActCode = {29}, COD = {30}, C = {31}, ExD = {32}, ExE = {33}, ExF = {34}, ExW = {35}, MedE = {36}, MedNeE = {37}, Stax = {38}, GST1 = {39}, Int1 = {40}, ExpCust = {41}, MftCode = {42}, CustomLicNo = {43}, CustomSecBondNo = {44}, CustomWHLicNo = {45}, CustomGreenCard = {46}, EstCode = {47}, ESINo = {48}, PFNo = {49}, LogoImage = @bin0 "
                + " Where ID = {0} "));

            // The data database of a new company ({0} its name; {1} the folder of its files).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.CreateDataDB, new LANRERIAQuery(" Create Database [{0}] "));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.CreateDataDBWithPath, new LANRERIAQuery(" Create Database [{0}] On Primary (Name = N'{0}', FileName = N'{1}\\{0}.mdf') Log On (Name = N'{0}_log', FileName = N'{1}\\{0}_log.ldf') "));

            // {0}: a statement built by the caller (e.g. CreateDataDB's), run as it is.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMiscQuery, new LANRERIAQuery("{0}"));

            // {0} user id, {1} the password, encrypted (empty: reset).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateApplicationObjects, new LANRERIAQuery(" Update UserMaster Set Password = {1} Where ID = {0} "));

            // Save_UserInfo: {0} ID, {1} user name, {2} full name, {3} group, {4}-{6} address, {7} city, {8} state,
            // {9} country, {10} phone, {11} cell, {12} e-mail, {13} from time, {14} to time, {15} week days,
            // {16} password expiry days, {17} valid up to, {18} status, {19} default company, {20} authority setup,
            // {21} fixed, {25} mail password, {26} mail server, {27} SMS server, {28} user type, {29} employee,
            // {30} web, {31} desktop, {32} mobile access, {34} theme, {35} font, {36} auto-launch screen,
            // {38} OTP-based login ({22}-{24}, {33}, {37} hold places); signature and picture are the binary
            // parameters (@bin0, @bin1).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveUserMaster, new LANRERIAQuery(" Insert Into UserMaster (ID, UserName, FullName, UserGroupID, Address1, Address2, Address3, City, StateID, CountryID, Phone, CellNo, EmailID, "
                + " FromTime, ToTime, WeekDays, PassExpDays, ValidUpto, Status, DefCompany, AuthoritySetup, IsFixed, EmailPassword, MailServer, SMSServer, UserType, EmpCVID, "
                + " WebAccess, DTAccess, MobileAccess, ThemeID, FontName, AutoLaunchUIID, OTPBasedLogin, SignatureImage, UserImage) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {25}, {26}, {27}, {28}, {29}, "
                + " {30}, {31}, {32}, {34}, {35}, {36}, {38}, @bin0, @bin1) "));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateUserDetails, new LANRERIAQuery(" Update UserMaster Set UserName = {1}, FullName = {2}, UserGroupID = {3}, Address1 = {4}, Address2 = {5}, Address3 = {6}, City = {7}, "
                + " StateID = {8}, CountryID = {9}, Phone = {10}, CellNo = {11}, EmailID = {12}, FromTime = {13}, ToTime = {14}, WeekDays = {15}, PassExpDays = {16}, ValidUpto = {17}, "
                + " Status = {18}, DefCompany = {19}, AuthoritySetup = {20}, IsFixed = {21}, EmailPassword = {25}, MailServer = {26}, SMSServer = {27}, UserType = {28}, EmpCVID = {29}, "
                + " WebAccess = {30}, DTAccess = {31}, MobileAccess = {32}, ThemeID = {34}, FontName = {35}, AutoLaunchUIID = {36}, OTPBasedLogin = {38}, SignatureImage = @bin0, UserImage = @bin1 "
                + " Where ID = {0} "));
            // {0} user id: unlocks the user.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateLoginAttempt, new LANRERIAQuery(" Update UserMaster Set LoginAttempt = 0 Where ID = {0} "));
            #endregion

            #region Company and division setup
            // {0} Type (100: division setup), {1} Subtype (LANRERIACompanyDivisionSetupType), {2} value,
            // {3} the setting's name, {4} division id: one row per setting and division.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveCompanyDivisionSetup, new LANRERIAQuery(" Delete From CompanySetup Where Type = {0} And Subtype = {1} And DivisionID = {4}; "
                + " Insert Into CompanySetup (ID, Type, Subtype, LANRERIAValue, Description, DivisionID) Values (NEWID(), {0}, {1}, {2}, {3}, {4}) "));

            // {0} configType, {1} value, {2} description: one row per kind.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateConfigMaster, new LANRERIAQuery(" Delete From ConfigMaster Where configType = {0}; "
                + " Insert Into ConfigMaster (configType, configValue, Description) Values ({0}, {1}, {2}) "));
            #endregion

            #region Message templates
            // {0} ID, {1} document, {2} name, {3} subject, {4} message, {5} type (e-mail/SMS), {6} sent automatically,
            // {7} condition field, {8} operator, {9} value, {10} default, {11} send-to kinds, {12} fixed recipients,
            // {13} attached report, {14} attachment format, {15} authorisation default, {16} additional condition,
            // {17} digital signature, {18} DLT approval id.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConMEssageTemplate, new LANRERIAQuery(" Delete From ConMessageTemplate Where ID = {0}; "
                + " Insert Into ConMessageTemplate (ID, ObjectID, Name, Subject, Message, Type, IsAuto, ConditionField, ConditionOperator, ConditionValue, IsDefault, "
                + " SendToObjects, SendToFixIDs, AttachDocReportID, AttachFormat, AuthDefault, AdditionalCondition, WithDigitalSignature, DLTApprovalID) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}) "));

            // {0} ID, {1} 1 when it is the default, {2} document, {3} type: a default template is the only default
            // of its document and type.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateIsDefaultOFMessageTemplate, new LANRERIAQuery(" Update ConMessageTemplate Set IsDefault = 0 "
                + " Where {1} = 1 And ObjectID = {2} And Type = {3} And ID <> {0} "));

            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMessageTemplate, new LANRERIAQuery(" Delete From ConMessageTemplate Where ID = {0} "));

            // {0} ID, {1} table, {2} query, {3} filter, {4} ID column, {5} frozen: one query per table.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMessageQuery, new LANRERIAQuery(" Delete From ConMessageQuery Where TableName = {1}; "
                + " Insert Into ConMessageQuery (ID, TableName, Query, WhereInClause, IDColumn, IsFreezed) Values (ISNULL({0}, NEWID()), {1}, {2}, {3}, {4}, {5}) "));
            #endregion

            #region UI control validation
            // {0} document, {1} division id.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteUIControlValidation, new LANRERIAQuery(" Delete From ConUIControlValidation Where ObjectID = {0} And DivisionID = {1} "));

            // {0} ID, {1} document, {2} control, {3} property (ControlPropertyType), {4} value, {5} min date, {6} max date,
            // {7} division id, {8} the property's name, {9}, {10} spare texts.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveUIControlValidation, new LANRERIAQuery(" Insert Into ConUIControlValidation (ID, ObjectID, ControlName, PropertyType, PropertyValue, MinDate, MaxDate, DivisionID, PropertyName, Misc1, Misc2) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}) "));
            #endregion

            #region Document setup
            // {0} document, {1} row kind (LANRERIADocumentControlType.Narration), {2} narration, {3} division id: the
            // document's narration row.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateNarrationConfig, new LANRERIAQuery(" Delete From ConDocumentSetup Where ObjectID = {0} And Type = {1} And DivisionID = {3}; "
                + " Insert Into ConDocumentSetup (ID, ObjectID, Type, Value, UserID, DivisionID) Values (NEWID(), {0}, {1}, {2}, '00000000-0000-0000-0000-000000000000', {3}) "));

            // {0} document, {1} user (empty id: the document's own row), {2} value, {3} kind (LANRERIADocumentControlType),
            // {4} division: one row per document, kind, user and division.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveDocumentSetup, new LANRERIAQuery(" Delete From ConDocumentSetup Where ObjectID = {0} And Type = {3} And DivisionID = {4} "
                + " And ISNULL(UserID, '00000000-0000-0000-0000-000000000000') = {1}; "
                + " Insert Into ConDocumentSetup (ID, ObjectID, Type, Value, UserID, DivisionID) Values (NEWID(), {0}, {3}, {2}, {1}, {4}) "));

            // {0} division, {1} document: the users alerted on its new and edited entries.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteDashboardAlertConfig, new LANRERIAQuery(" Delete From ConDashboardAlert Where DivisionID = {0} And ObjectID = {1} "));

            // {0} division, {1} document, {2} user, {3} 0 on a new entry, 1 on an edit.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveDashboardAlertConfig, new LANRERIAQuery(" Insert Into ConDashboardAlert (ID, DivisionID, ObjectID, UserID, AlertType) Values (NEWID(), {0}, {1}, {2}, {3}) "));

            // {0} menu type, {1} group: the attribute slots of a group.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteConAttributeConfig, new LANRERIAQuery(" Delete From ConAttributeConfig Where Type = {0} And ISNULL(GroupID, '00000000-0000-0000-0000-000000000000') = Convert(uniqueidentifier, ISNULL({1}, '00000000-0000-0000-0000-000000000000')) "));

            // {0} menu type or document, {1} division (none: the rows kept for no division).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteGLConAttributeConfig, new LANRERIAQuery(" Delete From ConAttributeConfig Where Type = {0} And ISNULL(DivisionID, '00000000-0000-0000-0000-000000000000') = Convert(uniqueidentifier, ISNULL({1}, '00000000-0000-0000-0000-000000000000')) "));

            // {0} ID, {1} menu type or document, {2} group, {3} sequence, {4} caption, {5} what it depends on, {6} its name,
            // {7} applicable for, {8} document attribute slot, {9} its name, {10} field type, {11} asked in documents,
            // {12} applicable in child, {13} blank allowed, {14} length, {15} division, {16} axis, {17} matrix option,
            // {18} part of the UPC, {19} control width, {20} the list a value is picked from.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConAttributeConfig, new LANRERIAQuery(" Insert Into ConAttributeConfig (ID, Type, GroupID, Sequence, AttribCaption, DependOn, DependOnName, "
                + " ApplicableFor, DocumentType, DocumentTypeName, FieldType, AskInDoc, ApplicableInChild, AllowBlank, Length, DivisionID, Axis, OptionForMatrix, PartOfUPC, ControlWidth, ParentID) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}) "));

            // {0} document: its report launchers.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteReportLauncherConfiguration, new LANRERIAQuery(" Delete From ConReportLauncher Where ObjectID = {0} "));

            // {0} ID, {1} launcher, {2} target menu entry, {3} report, {4} view, {5} control passed, {6} value kind's name,
            // {7} document, {8} value kind.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveReportLauncherConfiguration, new LANRERIAQuery(" Insert Into ConReportLauncher (ID, LauncherName, TargetObjectID, TargetReportID, TargetViewID, "
                + " TargetControlName, ValueType, ObjectID, ValueTypeValue) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}) "));
            #endregion

            #region Menus and group permissions
            // {0} user group, {1} menu group: the group's rights on that menu group's objects.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteUserGroupPermission, new LANRERIAQuery(" Delete From PermissionMaster Where UserGroupID = {0} "
                + " And ObjectID In (Select ID From ObjectMaster Where MainGroupID = {1}) "));

            // {0} user group, {1} object, {2} right (LANRERIARightTypeMaster), {3} allowed.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveNewGroupPermission, new LANRERIAQuery(" Insert Into PermissionMaster (ID, UserGroupID, ObjectID, PermissionTypeID, AcessAllowed, UpdatedAt) "
                + " Values (NEWID(), {0}, {1}, {2}, {3}, GETDATE()) "));

            // The user's own (custom) menu: {0} user id; then {0} object, {1} its name, {2} user id, {3} sequence.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteUserObject, new LANRERIAQuery(" Delete From UserObject Where UserID = {0} "));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveUserObject, new LANRERIAQuery(" Insert Into UserObject (ID, ObjectID, StringID, UserID, Sequence) Values (NEWID(), {0}, {1}, {2}, {3}) "));
            #endregion

            #region Billing setup
            // {0} division id, {1} document (LANRERIABillSetupDocumentType).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteConBillingSetup, new LANRERIAQuery(" Delete From ConBillingSetup Where DivisionID = {0} And Type = {1} "));

            // {0} ID, {1} division id, {2} document, {3} its name, {4} sequence, {5} component, {6} alias, {7} charge
            // (LANRERIAMiscCharges), {8} rate mapping, {9} round-off, {10} default rate, {11} calculation, {12} add/deduct,
            // {13} separate ledger, {14} GL, {15} SL, {16} quantity/amount, {17} user may change, {18} rate decimals,
            // {19} description, {20} capital goods GL, {21} capital goods SL, {22} inclusive in rate.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConBillingSetup, new LANRERIAQuery(" Insert Into ConBillingSetup (ID, DivisionID, Type, TypeName, Sequence, Component, CompAlias, CompIndex, ItemWise, RoundOff, "
                + " DefRate, Calculation, AddDeduct, SepLedger, GLID, SLID, QtyAmt, UserWiseChange, RateDecimal, Description, CapitalGoodsGLID, CapitalGoodsSLID, InclusiveInRate) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}) "));
            #endregion

            #region Default and payroll posting ledgers
            // {0} a division filter the caller builds (" And DivisionID = '..'", or nothing): the default ledgers, the
            // rows of MapItemGL without item and master.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMapDefaultGLMapping, new LANRERIAQuery(" Delete From MapItemGL Where ItemID Is Null And MapMasterID Is Null {0} "));

            // {0} item, {1} master (empty: a default ledger, kept as no item and no master), {2} GL, {3} SL, {4} return GL,
            // {5} return SL (empty ids: none), {6} the default ledger (LANRERIADefaultLedger), {7} its name, {8} division.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveDefaultGL, new LANRERIAQuery(" Insert Into MapItemGL (ItemID, MapMasterID, GLID, SLID, ReturnGLID, ReturnSLID, Type, TypeName, DivisionID) "
                + " Values (Convert(uniqueidentifier, NullIf({0}, '00000000-0000-0000-0000-000000000000')), Convert(uniqueidentifier, NullIf({1}, '00000000-0000-0000-0000-000000000000')), "
                + " Convert(uniqueidentifier, NullIf({2}, '')), Convert(uniqueidentifier, NullIf({3}, '')), "
                + " Convert(uniqueidentifier, NullIf({4}, '00000000-0000-0000-0000-000000000000')), Convert(uniqueidentifier, NullIf({5}, '00000000-0000-0000-0000-000000000000')), {6}, {7}, {8}) "));

            // {0} division id: its payroll posting ledgers.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePayPostingGL, new LANRERIAQuery(" Delete From PayMapPostingGL Where DivisionID = {0} "));

            // {0} ID, {1} pay component (LANRERIAPayExtraComponent), {2} its name, {3} master, {4} salary GL, {5} salary SL,
            // {6} wages GL, {7} wages SL, {8} division.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayPostingGL, new LANRERIAQuery(" Insert Into PayMapPostingGL (ID, CompIndex, CompName, MapMasterID, SalGLID, SalSLID, WagGLID, WagSLID, DivisionID) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}) "));
            #endregion

            #region Integrations
            // {0} division, {1} bank, {2} user, {3} integration (AbIntegrationType), {4} what is kept (FCAICICI_Text.ConfigJson:
            // the settings; IntegrationConfig: the status), {5} its value.
            const string IntegrationKey = " Where DivisionID = {0} And ISNULL(BankID, '') = ISNULL({1}, '') And ISNULL(UserID, '') = ISNULL({2}, '') And IntType = {3} ";
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveIntegrationConfig, new LANRERIAQuery(" Update ConIntegrationConfig Set ConfigValue = {5} " + IntegrationKey + "; "
                + " Insert Into ConIntegrationConfig (ID, DivisionID, BankID, UserID, IntType, ConfigValue) Select NEWID(), {0}, ISNULL({1}, ''), ISNULL({2}, ''), {3}, {5} "
                + " Where Not Exists (Select ID From ConIntegrationConfig " + IntegrationKey + ") "));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateIntegrationConfigStatus, new LANRERIAQuery(" Update ConIntegrationConfig Set Status = {5} " + IntegrationKey + "; "
                + " Insert Into ConIntegrationConfig (ID, DivisionID, BankID, UserID, IntType, Status) Select NEWID(), {0}, ISNULL({1}, ''), ISNULL({2}, ''), {3}, {5} "
                + " Where Not Exists (Select ID From ConIntegrationConfig " + IntegrationKey + ") "));
            #endregion

            #region Item attribute behaviour
            // {0} document: the item extra fields it asks for.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMapObjectItemExtin, new LANRERIAQuery(" Delete From MapObjectItemExtin Where ObjectID = {0} "));
            // {0} ID, {1} group, {2} extra field (sequence), {3} document.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMapObjectItemExtin, new LANRERIAQuery(" Insert Into MapObjectItemExtin (ID, GroupID, Sequence, ObjectID) Values ({0}, {1}, {2}, {3}) "));
            // {0} document, {1} division.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteDefaultSDAttribute, new LANRERIAQuery(" Delete From ConDefaultSDAttribute Where ObjectID = {0} And DivisionID = {1} "));
            // {0} ID, {1} document, {2} division, {3} item group (none: all groups), {4} attribute slot, {5} attribute, {6} skipped,
            // {7} kind (LANRERIAAttributeBehaviourSetupType).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveDefaultSDAttribute, new LANRERIAQuery(" Insert Into ConDefaultSDAttribute (ID, ObjectID, DivisionID, GroupID, AttribIndex, AttribID, SkipAttribute, SetupType) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}) "));
            // {0} document, {1} division.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteDefaultSubItem, new LANRERIAQuery(" Delete From ConDefaultSubItem Where ObjectID = {0} And DivisionID = {1} "));
            // {0} ID, {1} document, {2} division, {3} item group, {4} sub-item.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveDefaultSubItem, new LANRERIAQuery(" Insert Into ConDefaultSubItem (ID, ObjectID, DivisionID, GroupID, SubItemID) Values ({0}, {1}, {2}, {3}, {4}) "));
            #endregion

            #region Label conversion
            // {0} language, {1} screen (LANRERIAMenuMaster; Common: every screen), {2} string, {3} user (none: every user),
            // {4} the text shown: one row per language, screen, string and user.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateStringConversion, new LANRERIAQuery(" Delete From ConStringConversion Where ISNULL(LanguageID, 0) = ISNULL({0}, 0) And UIID = {1} And StringID = {2} "
                + " And ISNULL(UserID, '00000000-0000-0000-0000-000000000000') = Convert(uniqueidentifier, ISNULL({3}, '00000000-0000-0000-0000-000000000000')); "
                + " Insert Into ConStringConversion (ID, LanguageID, UIID, StringID, UserID, NewString) Values (NEWID(), {0}, {1}, {2}, {3}, {4}) "));
            #endregion

            #region List views and grid columns
            // {0} kind (1 master list, else edit list), {1} the list or document, {2} ID, {3} its name, {4} ID column,
            // {5} all columns, {6} spare, {7} from, {8} where, {9} order by, {10} search column, {11} transfer column,
            // {12} read from the company database, {13} table, {14} frozen: the layout's head.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveListViewUI, new LANRERIAQuery(" Delete From ConListView Where ID = {2} Or (Type = {1} And ListKind = {0}); "
                + " Insert Into ConListView (ID, ListKind, Type, Name, IDColumn, AllColumn, Remark, FromClause, WhereClause, OrderByClause, SearchColumn, TransferColumn, IsCompDB, TableName, IsFreezed) "
                + " Values ({2}, {0}, {1}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}) "));

            // {0} column ID, {1} layout ID.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteListViewColumn, new LANRERIAQuery(" Delete From ConListViewColumn Where ID = {0} And ListViewID = {1} "));

            // {0} column ID, {1} layout ID, {2} name, {3} caption, {4} width, {5} alignment, {6} kind, {7} number format, {8} sequence.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveListViewColumn, new LANRERIAQuery(" Delete From ConListViewColumn Where ID = {0}; "
                + " Insert Into ConListViewColumn (ID, ListViewID, Name, Caption, Width, Alignment, ColType, DecimalDigits, Sequence) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}) "));

            // {0} grid (FCAUIGrid): its saved columns.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteConGridViewColumn, new LANRERIAQuery(" Delete From ConGridViewColumn Where GridType = {0} "));

            // {0} ID, {1} grid, {2} sequence, {3} kind, {4} name, {5} caption ("band|caption"), {6} width, {7} percentage,
            // {8} alignment, {9} editable, {10} grid name, {11} data bound, {12} number format, {13} frozen, {14} decimals.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConGridViewColumn, new LANRERIAQuery(" Insert Into ConGridViewColumn (ID, GridType, Sequence, ColumnType, Name, Caption, Width, IsPercentage, Alignment, Editable, GridName, DataBind, SubColumnType, IsFreezed, DecimalDigit) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}) "));
            #endregion

            #region Report print settings
            // {0} ID, {1} view, {2} report, {3} fit to page width, {4} scale; the page setup is the binary parameter (@bin0):
            // one setting per report view.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePrintSetting, new LANRERIAQuery(" Delete From ConReportPrintSetting Where ReportID = {2} And ViewID = {1}; "
                + " Insert Into ConReportPrintSetting (ID, ViewID, ReportID, AutoFitToPagesWidth, ScaleFactor, BinaryData) Values ({0}, {1}, {2}, {3}, {4}, @bin0) "));
            #endregion

            #region Communication servers
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteCommServerConfigNew, new LANRERIAQuery(" Delete From ConCommServerConfig "));

            // {0} ID, {1} description, {2} server name or URL, {3} port, {4} kind (ServerType), {5} its name, {6} SSL, {7} time-out.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveCommServerConfigNew, new LANRERIAQuery(" Insert Into ConCommServerConfig (ID, ServerDescription, ServerName_URL, PortNo, ServerType, ServerTypeName, SSLRequired, TimeOut) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}) "));
            #endregion

            #region User profile
            // {0} user id; the image is the binary parameter (@bin0).
            // A user's own preferences (company database): {0} user id, {1} the default company, the theme (menu value) or "font,size".
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateUserDefaultCompany, new LANRERIAQuery(" Update UserMaster Set DefCompany = {1} Where ID = {0} "));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpDateUserTheme, new LANRERIAQuery(" Update UserMaster Set ThemeID = {1} Where ID = {0} "));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateUserFont, new LANRERIAQuery(" Update UserMaster Set FontName = {1} Where ID = {0} "));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateUserMasterBackgroundImage, new LANRERIAQuery(" Update UserMaster Set BackgroundImage = @bin0 Where ID = {0} "));

            // {0} user id, {1}-{3} address, {4} city, {5} state, {6} country, {7} phone, {8} cell, {9} e-mail,
            // {10} mail password; the picture is the binary parameter (@bin0).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateUserProfile, new LANRERIAQuery(" Update UserMaster Set Address1 = {1}, Address2 = {2}, Address3 = {3}, City = {4}, StateID = {5}, CountryID = {6}, "
                + " Phone = {7}, CellNo = {8}, EmailID = {9}, EmailPassword = {10}, UserImage = @bin0 Where ID = {0} "));
            #endregion

            #region Mobile devices
            // {0} ID, {1} division, {2} tracking minutes, {3} item selection, {4} quantity input, {5} item, {6} ledger and
            // {7} time-sheet attributes required: the division's mobile configuration.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConMobileConfig, new LANRERIAQuery(" Delete From ConMobileConfig Where DivisionID = {1}; "
                + " Insert Into ConMobileConfig (ID, DivisionID, TrackingTime, ItemSelection, QuantityInput, ItemAttributeRequired, LedgerAttributeRequired, TimeSheetAttributeRequired) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}) "));

            // {0} device id.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteConMobileDeviceData, new LANRERIAQuery(" Delete From ConMobileDeviceData Where DeviceID = {0} "));

            // {0} ID, {1} device id, {2} company, {3} branch, {4} division, {5} warehouse, {6} user, {7} device name, {8} kind,
            // {9} prefix, {10} item groups, {11} tracking minutes, {12} price category, {13}/{14} print address, {15} print TIN.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConMobileDeviceData, new LANRERIAQuery(" Insert Into ConMobileDeviceData (ID, DeviceID, CompanyID, BranchID, DivisionID, WareHouseID, UserID, DeviceName, "
                + " MasterType, Prefix, ItemGroupID, TrackingTime, PriceCategoryID, PrintAddress1, PrintAddress2, PrintTinNo) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}) "));
            #endregion

            #region User and company mapping
            // {0} user id / {0} company id: the mappings that are saved again.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteUserCompanyPermission, new LANRERIAQuery(" Delete From Mapping_User_Company Where UserID = {0} "));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteUserCompanyPermissionByCompany, new LANRERIAQuery(" Delete From Mapping_User_Company Where CompanyID = {0} "));

            // {0} company, {1} user, {2}/{3} permission period, {4}/{5} report period.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveUserCompanyPermissions, new LANRERIAQuery(" Insert Into Mapping_User_Company (ID, CompanyID, UserID, PermissionFrom, PermissionTo, ReportFrom, ReportTo) "
                + " Values (NEWID(), {0}, {1}, {2}, {3}, {4}, {5}) "));
            #endregion

            #region Mobile production configuration
            // {0} product type: its tests, before they are written again.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMobPrdConfiguration, new LANRERIAQuery(" Delete From MobPrdConfiguration Where ProductTypeID = {0} "));

            // {0} ID, {1} product type, {2} test (LANRERIAMobileProductionTestType), {3} its name, {4} value, {5} product type name.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMobPrdConfiguration, new LANRERIAQuery(" Insert Into MobPrdConfiguration (ID, ProductTypeID, TestType, TestTypeName, TestValue, ProductTypeName) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}) "));
            #endregion

            #region Shortcut keys
            // {0} ID, {1} user, {2} object, {3} its name, {4} modifier key, {5} key: one shortcut, replaced when it exists.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveShortCutKeys, new LANRERIAQuery(" Delete From UserShortCutKey Where ID = {0}; "
                + " Insert Into UserShortCutKey (ID, UserID, ObjectID, ObjectName, Modifier, ShortKeys) Values ({0}, {1}, {2}, {3}, {4}, {5}) "));
            #endregion

            #region IP restriction
            // The list is saved whole: every row goes, then {0} ID, {1} user, {2} IP address per row.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMapUserVsIPAddress, new LANRERIAQuery(" Delete From MapUserVsIPAddress "));
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMapUserVsIPAddress, new LANRERIAQuery(" Insert Into MapUserVsIPAddress (ID, UserID, IPAddress) Values ({0}, {1}, {2}) "));
            #endregion

            #region Data-level rights
            // {0} user (or user group) id: the allowed masters of the kinds the data-level rights keep.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMapUserData, new LANRERIAQuery(" Delete From MapUserData Where UserID = {0} And Type In ("
                + string.Join(", ", new[] { LANRERIAUserVsAllowedMaster.ATMSystemData_BranchMaster, LANRERIAUserVsAllowedMaster.ATMSystemData_ReportBranchMaster,
                    LANRERIAUserVsAllowedMaster.ATMSystemData_DivisionMaster, LANRERIAUserVsAllowedMaster.ATMSystemData_BrandMaster, LANRERIAUserVsAllowedMaster.ATMSystemData_ProjectMaster,
                    LANRERIAUserVsAllowedMaster.ATMSystemData_WarehouseMaster, LANRERIAUserVsAllowedMaster.ATMSystemData_ToWarehouseMaster, LANRERIAUserVsAllowedMaster.ATMSystemData_ItemGroup,
                    LANRERIAUserVsAllowedMaster.ATMSystemData_PartyCategoryMaster }.Select(t => t.GetHashCode().ToString())) + ") "));

            // {0} user (or user group) id: the defaults the data-level rights keep.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMapUserDataRight, new LANRERIAQuery(" Delete From Map_UserOtherData Where UserID = {0} And Type In ("
                + string.Join(", ", new[] { UserWiseSetup.DefaultBranchID, UserWiseSetup.DefaultBrandID, UserWiseSetup.DefaultDivisionID, UserWiseSetup.DefaultProjectID,
                    UserWiseSetup.DefaultWarehouseID, UserWiseSetup.EmployeeData, UserWiseSetup.RestrictItemAttribute, UserWiseSetup.RestrictLedgerAttribute,
                    UserWiseSetup.RestrictMDAttribute, UserWiseSetup.RestrictSDAttribute }.Select(t => t.GetHashCode().ToString())) + ") "));

            // {0} user (or user group) id, {1} kind (UserWiseSetup), {2} its name, {3} value.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveMapUserOtherData, new LANRERIAQuery(" Insert Into Map_UserOtherData (ID, UserID, Type, ControlValue) Values (NEWID(), {0}, {1}, {3}) "));
            #endregion

            #region Grid import formats
            // {0} format ID (a new format, not yet saved, takes the next one), {1} grid, {2} name, {3} column layout,
            // {4} kind, {5} the field the import is evaluated by.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConImportData, new LANRERIAQuery(" Update ConImportData Set GridName = {1}, FormatName = {2}, FormatString = {3}, ImportType = {4}, EvaluationField = {5} Where ID = {0}; "
                + " Insert Into ConImportData (ID, GridName, FormatName, FormatString, ImportType, EvaluationField) "
                + " Select (Select ISNULL(Max(ID), 0) + 1 From ConImportData), {1}, {2}, {3}, {4}, {5} Where Not Exists (Select ID From ConImportData Where ID = {0}) "));
            #endregion

            #region Briefcase
            // {0} user id.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteConBriefcaseNew, new LANRERIAQuery(" Delete From ConBriefcase Where UserID = {0} "));

            // {0} ID, {1} object, {2} its name, {3} caption, {4} image, {5} tool tip, {6} user id.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveConBriefcase, new LANRERIAQuery(" Insert Into ConBriefcase (ID, ObjectID, ObjectName, Caption, ImageName, ToolTipText, UserID) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}) "));
            #endregion

            #region Report-format restriction
            // {0} ID, {1} object, {2} format, {3} report/view name, {4} not applicable, {5} restrict by division, {6} kind
            // (LANRERIADocReportType): one restriction a format, replaced when saved again.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveRestrictForamatDivison, new LANRERIAQuery(" Delete From ConReportFormatRestriction Where ID = {0} Or FormatID = {2}; "
                + " Insert Into ConReportFormatRestriction (ID, ObjectID, FormatID, Report_ViewName, NotApplicable, RestrictDivision, ReportType) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}) "));

            // {0} ID, {1} format, {2} user or division, {3} which (LANRERIAUserReportFormatRestrictionType).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveRestrictForamatDivisonMapping, new LANRERIAQuery(" Insert Into ConReportFormatRestrictionMapping (ID, FormatID, User_DivisionID, Type) Values ({0}, {1}, {2}, {3}) "));
            #endregion

            #region Custom report management
            // {0} object (7001 to 8000), {1} report name, {2} view client (LANRERIADataReportViewClientType), {3} its viewer,
            // {4} the default user group, {5} the user's group, {6} report ID: the report's object, the view, print and
            // export rights of both groups, and its report master.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveCustomReport, new LANRERIAQuery(" Insert Into ObjectMaster (ID, StringID, UI, WebApp, UpdatedAt) Values ({0}, {1}, {3}, 1, GETDATE()); "
                + " Insert Into PermissionMaster (ID, UserGroupID, ObjectID, PermissionTypeID, AcessAllowed, UpdatedAt) "
                + " Select NEWID(), G.ID, {0}, R.RightType, 1, GETDATE() From UserGroupMaster G, (Values (" + LANRERIARightTypeMaster.Report_View.GetHashCode() + "), ("
                + LANRERIARightTypeMaster.Report_Print.GetHashCode() + "), (" + LANRERIARightTypeMaster.Report_Export.GetHashCode() + ")) R (RightType) "
                + " Where G.ID In (Convert(uniqueidentifier, {4}), Convert(uniqueidentifier, {5})); "
                + " Insert Into RptDataReportMaster (ID, ObjectID, ObjectName, ReportName, ViewClientType, IsDefault) Values ({6}, {0}, {1}, {1}, {2}, 1) "));

            // {0} object, {1} report name, {2} view client, {3} its viewer.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateCustomReport, new LANRERIAQuery(" Update ObjectMaster Set StringID = {1}, UI = {3}, UpdatedAt = GETDATE() Where ID = {0}; "
                + " Update RptDataReportMaster Set ObjectName = {1}, ReportName = {1}, ViewClientType = {2} Where ObjectID = {0} "));
            #endregion

            #region Opening bank reconciliation
            // {0} voucher id, {1} its type: the voucher's ledger rows, before they are written again.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteOpeningBankReconciliationDetail, new LANRERIAQuery(" Delete From EtTransactionMaster Where VID = {0} And VType = {1} "));
            #endregion

            #region Opening duty-drawback receivables
            // {0} ID, {1} voucher, {2} division, {3} branch, {4} date, {5}/{6} receivable ledger and sub-ledger, {7} drawback no,
            // {8} bill no, {9} bill date, {10} amount, {11} voucher type: one claim, replaced when saved again.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveEtDDBOpening, new LANRERIAQuery(" Delete From EtDDBOpening Where ID = {0}; "
                + " Insert Into EtDDBOpening (ID, VID, DivisionID, BranchID, VDate, GLID, SLID, DutyDrawBack, BillNo, BillDate, Amount, VType) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}) "));

            // {0} voucher id: its postings, written again with the claims.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteOpeningDDBReceivableSecondary, new LANRERIAQuery(" Delete From EtTransactionMaster Where VID = {0} "));

            // {0} the claims taken out (comma-separated ids).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteOpeningDDBReceivableDetail, new LANRERIAQuery(" Delete From EtDDBOpening Where CONVERT(nvarchar(50), ID) IN (Select * From GetRowsINList({0})) "));
            #endregion

            #region User, employee and salesman mapping
            // {0} the mapping kinds (LANRERIAMappingType, written into the query): their mappings, before they are saved again.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeleteMapCommonForType, new LANRERIAQuery(" Delete From MapCommon Where Type In ({0}) "));

            // {0} employee, {1} user ({2} the company database, where UserMaster stands: the query runs in the data
            // database and names it as the server configuration does).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateUserEmpCVID, new LANRERIAQuery(" Update [" + LANRERIAWebServerConfiguration.GetCompanyDBName() + "]..UserMaster Set EmpCVID = {0} Where ID = {1} "));
            #endregion

            #region User groups and the default division
            // {0} ID, {1} name, {2} (always 0), {3} administrators, {4} description, {5} active, {6} owner group, {7} user type
            // (LANRERIAServiceUserType): a group, updated when it exists.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveUserGroup, new LANRERIAQuery(" Update UserGroupMaster Set StringID = {1}, IsAdmin = {3}, Description = {4}, Active = {5}, OwnerShipID = {6}, UserType = {7} Where ID = {0}; "
                + " Insert Into UserGroupMaster (ID, StringID, IsAdmin, Description, Active, OwnerShipID, UserType) "
                + " Select {0}, {1}, {3}, {4}, {5}, {6}, {7} Where Not Exists (Select ID From UserGroupMaster Where ID = {0}) "));

            // {0} user id, {1} kind (UserWiseSetup.DivisionID), {2} its name, {3} division id: the user's default division.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.UpdateUserDefaultDivision, new LANRERIAQuery(" Delete From Map_UserOtherData Where UserID = Convert(uniqueidentifier, {0}) And Type = {1}; "
                + " Insert Into Map_UserOtherData (ID, UserID, Type, ControlValue) Values (NEWID(), Convert(uniqueidentifier, {0}), {1}, {3}) "));
            #endregion

            #region Menu configuration
            // {0} ID, {1} object, {2} new parent, {3} new place, {4} new caption, {5} user name and {6} user id (empty: for
            // every user): the object's change for those users, replacing the one they had.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveObjectOverride, new LANRERIAQuery(" Delete From ObjectMasterOverride Where ObjectID = {1} And (ForUserID = {6} Or (ForUserID Is Null And {6} Is Null)); "
                + " Insert Into ObjectMasterOverride (ID, ObjectID, NewParentID, NewSequence, NewCaption, ForUserName, ForUserID) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}) "));
            #endregion

            #region Income-tax setup
            // {0} year: its setup, before it is written again.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.DeletePayConITSetup, new LANRERIAQuery(" Delete From PayConITSetup Where Year = {0} "));

            // {0} ID, {1} year, {2}..{13} the exempted band and three slabs (male, female limits and tax rate; slab 3 has no
            // limits), {14} 80C, {15} conveyance, {16} section 24, {17} 80CCD, {18}/{19} 87A limit and rebate, {20} standard
            // deduction, {21} education cess, {22}/{23} surcharge limit and rate, {24}..{33} 80TTA, 80CCG, 80E, 80U, 80DDB and 80DD
            // limits, {34}..{45} the 80D premium, check-up and combined limits (self, self senior, parents, parents senior).
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SavePayConITSetup, new LANRERIAQuery(" Insert Into PayConITSetup (ID, Year, Exempted_Male, Exempted_Female, Exempted_TaxRate, "
                + " Slab1_Male, Slab1_Female, Slab1_TaxRate, Slab2_Male, Slab2_Female, Slab2_TaxRate, Slab3_Male, Slab3_Female, Slab3_TaxRate, "
                + " Deduction80CAllowed, ConveyanceExemption, Section24Deduction, Deduction80CCDAllowed, Deduction87ALimit, Deduction87AAmount, StandardDeduction, EduCess, "
                + " SurchargeLimit, SurchargePer, Ded80TTA, Ded80CCG, Ded80E, Ded80U_Disabled, Ded80U_SeverelyDisabled, Ded80DDB_SpDisBelow60, Ded80DDB_SpDisSenior, "
                + " Ded80DDB_SpDisVerySenior, Ded80DD_DepDisabled, Ded80DD_DepSeverelyDisabled, Ded80D_Self_Premium_Limit, Ded80D_Self_Checkup_Limit, Ded80D_Self_Combined_Limit, "
                + " Ded80D_SelfSenior_Premium_Limit, Ded80D_SelfSenior_Checkup_Limit, Ded80D_SelfSenior_Combined_Limit, Ded80D_Parent_Premium_Limit, Ded80D_Parent_Checkup_Limit, "
                + " Ded80D_Parent_Combined_Limit, Ded80D_ParentSenior_Premium_Limit, Ded80D_ParentSenior_Checkup_Limit, Ded80D_ParentSenior_Combined_Limit) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, "
                + " {24}, {25}, {26}, {27}, {28}, {29}, {30}, {31}, {32}, {33}, {34}, {35}, {36}, {37}, {38}, {39}, {40}, {41}, {42}, {43}, {44}, {45}) "));
            #endregion

            #region Support tickets
            // {0} ID, {1} ticket no, {2} date, {3}/{4} company, {5}/{6} user, {7} cell, {8} e-mail, {9}/{10} division,
            // {11} application, {12} version, {13} its date, {14} issue, {15} module, {16} screen, {17} subject,
            // {18} priority, {19} description, {20} assigned to, {21} assigned by, {22} status, {23} customer's status,
            // {24} rating, {25} database, {26} registration, {27} location.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveSupportTicket, new LANRERIAQuery(" Insert Into SupportTicket (ID, TicketNo, TicketDate, CompanyID, CompanyName, UserID, UserName, CellNo, Email, "
                + " DivisionID, DivisionName, ApplicationName, ApplicationVersion, ApplicationDate, IssueType, ModuleType, ObjectName, Subject, TicketPriority, Description, "
                + " AssignedTo, AssignedBy, Status, CustomerStatus, Rating, DBName, RegistrationID, Location) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19}, {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27}) "));

            // {0} ID, {1} ticket, {2} date, {3} remark, {4} who (LANRERIASupportLoginType), {5} status, {6} support user, {7} user name.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveSupportTicketDetail, new LANRERIAQuery(" Insert Into SupportTicketDetail (ID, TicketID, EntryDate, Remark, LoginType, Status, SupportUserID, UserName) "
                + " Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}) "));

            // {0} ID, {1} ticket, {2} history row, {3} file name; the file and its thumbnail as the binary parameters.
            m_ListSetSubQuery.Add(LANRERIASetQuerySubType.SaveSupportTicketAttachment, new LANRERIAQuery(" Insert Into SupportTicketAttachment (ID, TicketID, DetailID, FileName, Attachment, Thumbnail) "
                + " Values ({0}, {1}, {2}, {3}, BINARY_DATA_UPDATE_PARAMETERS0, BINARY_DATA_UPDATE_PARAMETERS1) "));
            #endregion
        }
    }
}
