/*
 * Twenty-nine codes, 1 to 29 without gaps, each pairing users with a kind of allowed master. The
 * names follow several styles, so similar masters appear more than once under distinct values,
 * such as Division (11), Division2User (14) and C_UserVsDivision (29).
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIAUserVsAllowedMaster
    {
        /// <summary>
        /// No member is 0, so a default field names no entry. Unlike the aliased enums, every name
        /// here has its own value.
        /// </summary>
        User_LocationIGST = 1,
        ATMSystemData_BranchMaster = 2,
        ATMSystemData_DivisionMaster = 3,
        ATMSystemData_WarehouseMaster = 4,
        ATMSystemData_ItemGroup = 5,
        ATMSystemData_ReportBranchMaster = 6,
        ATMSystemData_BrandMaster = 7,
        ATMSystemData_ProjectMaster = 8,
        ATMSystemData_ToWarehouseMaster = 9,
        ATMSystemData_PartyCategoryMaster = 10,
        Division = 11,
        ItemGroup = 12,
        User_Vs_Branch = 13,
        Division2User = 14,
        ItemGroup2User = 15,
        PartyType2User = 16,
        Branch2User = 17,
        Branch2UserForReport = 18,
        Brand2User = 19,
        Godown2User = 20,
        GodownInLocation2User = 21,
        Project2User = 22,
        MasterMenus = 23,
        frmMstCompanyDivision = 24,
        Branch = 25,
        Warehouse = 26,
        BranchInReports = 27,
        BRAND_MASTER = 28,
        C_UserVsDivision = 29
    }
}
