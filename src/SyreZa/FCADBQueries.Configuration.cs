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
            // {0} company id, {1} user id: the company row with the user's permission and report periods.
            m_ListGetSubQuery.Add(LANRERIAGetQuerySubType.SelectCompanyDetailforCompany, new LANRERIAQuery(" Select CM.ID, CM.CompanyName, CM.DBName, CM.Alias, CM.PrnHeader, CM.LCountry, CM.Address1, CM.Address2, CM.Address3, "
                + " CM.City As CityName, CM.PIN, CM.StateID, CM.CountryID, Cast(Null As nvarchar(100)) As StateName, Cast(Null As nvarchar(100)) As CountryName, CM.PhoneNo, CM.CellNo, CM.FaxNo, CM.Email, CM.HomePage, "
                + " CM.BookPerFrom, CM.BookPerTo, CM.DivisionApplicable, CM.PAN, CM.PANCircle, CM.PANWard, CM.PANAssessOfficer, CM.TAN, CM.TDSPerson, CM.ExempNo, "
                + " CM.BusiNature, CM.EcoActCode, CM.MftCode, CM.CustomLicNo, CM.CustomSecBondNo, CM.CustomWHLicNo, CM.CustomGreenCard, CM.EstCode, CM.ESINo, CM.PFNo, CM.LogoImage, "
                + " MUC.PermissionFrom As PermissionPerFrom, MUC.PermissionTo As PermissionPerTo, MUC.ReportFrom, MUC.ReportTo "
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
                + " Left Outer Join MstBranch B On Convert(nvarchar(50), B.ID) = M.ControlValue "
                + " Where M.UserID In ('{0}', '{1}') "));
            #endregion
        }
    }
}
