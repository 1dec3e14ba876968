namespace LANRERIAIntUtility
{
    public static partial class LANRERIAGuidConstants
    {
        /// <summary>
        /// The employee columns every payroll list starts with, in the names
        /// FWPayrollFunction.DisplayForEmployeeColumn reads. It ends with a comma, as the callers
        /// go on with their own columns; the joins it needs are strEmpJoining's.
        /// </summary>
        public const string strEmpColumn = " Emp.ID as EmpID, Emp.Name as EmpName, Emp.Title as EmpTitle, Emp.Code as EmpCode, Emp.CardNo, Emp.MappingCode, " +
            " Posting.DeptID, EmpDept.Name as DeptName, Posting.DesigID, EmpDesig.Name as DesigName, Posting.CategoryID, EmpCategory.Name as CategoryName, " +
            " Posting.GradeID, EmpGrade.Name as GradeName, Posting.BranchID, MstBranch.Name as BranchName, Posting.DivisionID, MstDivision.Name as DivisionName, " +
            " Posting.ParentID as ReportingToID, EmpReportingTo.Name as ReportingToName, MstBranch.StateID, Emp.ESINo, Emp.PFNo, Emp.JoiningDate, Emp.ConfirmationDate, ";

        /// <summary>
        /// The joins behind strEmpColumn, written after the caller's "PayMstEmployee Emp" and its
        /// current "PayMstEmployeePosting Posting" row. MstBranch is the posting branch (callers
        /// read MstBranch.StateID for the holiday state).
        /// </summary>
        public const string strEmpJoining = " LEFT OUTER JOIN PayMstCommon EmpDept ON EmpDept.ID = Posting.DeptID " +
            " LEFT OUTER JOIN PayMstCommon EmpDesig ON EmpDesig.ID = Posting.DesigID " +
            " LEFT OUTER JOIN PayMstCommon EmpCategory ON EmpCategory.ID = Posting.CategoryID " +
            " LEFT OUTER JOIN PayMstCommon EmpGrade ON EmpGrade.ID = Posting.GradeID " +
            " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = Posting.BranchID " +
            " LEFT OUTER JOIN MstDivision MstDivision ON MstDivision.ID = Posting.DivisionID " +
            " LEFT OUTER JOIN PayMstEmployee EmpReportingTo ON EmpReportingTo.ID = Posting.ParentID ";
    }
}
