namespace LANRERIAIntUtility
{
    /// <summary>
    /// Kind of a user-wise default (the Type of a user setup row, its ControlValue the default). COMPANY, DefDivisionID, DefaultDivisionID and DivisionID all name the user's default division; BRANCH and DefaultBranchID the default branch.
    /// </summary>
    public enum UserWiseSetup
    {
        COMPANY = 1,
        DefDivisionID = COMPANY,
        DefaultDivisionID = COMPANY,
        DivisionID = COMPANY,
        BRANCH = 2,
        DefaultBranchID = BRANCH,
        DefaultWarehouseID = 3,
        DefaultBrandID = 4,
        EmployeeData = 5,
        DefaultProjectID = 6,
        RestrictItemAttribute = 7,
        RestrictSDAttribute = 8,
        RestrictMDAttribute = 9,
        RestrictLedgerAttribute = 10
    }
}
