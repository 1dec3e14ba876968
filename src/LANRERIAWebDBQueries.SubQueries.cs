/*
 * Fills the shared m_ListWebGetSubQuery table with SQL text templates, one LANRERIAQuery per
 * LANRERIAGetWebQuerySubType key, covering lookups, employee records, leave, loan, expense,
 * timesheet, requisition, recruitment, approval inboxes, items and report metadata. Each template
 * holds numbered slots, {0}, {1} and onward, that callers fill; some sit inside quotes, some
 * inside LANRERIA_QUERY_FORMATDATE, LANRERIA_QUERY_FORMATUNIQUEID or LANRERIA_QUERY_FORMATNUMBER
 * markers, and some are bare. A few entries carry a second statement using Date_Add, Now(), Date()
 * and limit where the first uses DateAdd, GetDate() and Top. Enum values concatenated into several
 * texts are fixed when PopulateAllGetSubQueries runs.
 */
using System;
using System.Linq;
using StackExchange.Redis;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using LANRERIAIntUtility;

namespace SyreZa
{
    public partial class LANRERIAWebDBQueries
    {
        #region Web Get Sub Queries

        /// <summary>
        /// Only builds strings and calls Add; it opens no connection and reads nothing. No key
        /// appears twice below, and nothing clears m_ListWebGetSubQuery first, so a second call
        /// repeats every Add on keys that already hold entries. Expressions such as
        /// ((int)LANRERIAUserVsAllowedMaster.ItemGroup).GetHashCode() are evaluated here, once; an
        /// Int32 hash code is the number itself, so the enum's integer value is written into the
        /// stored text and later changes to the enum only show up after this method runs again.
        /// </summary>
        public static void PopulateAllGetSubQueries()
        {
            // Returns every activity of one type and status, newest edit first. {0} and {1} sit
            // bare in the text, so both must be numeric literals, for example Type 2 and Status 1.
            // ImageURL is always an empty string, and ImgDescription joins Title and Description
            // with a dash: Title 'Meet' and Description 'Q1' give 'Meet-Q1'. Because the join uses
            // +, a null Title or Description makes ImgDescription null under SQL Server's default
            // null handling, while the other columns still come back.
            m_ListWebGetSubQuery.Add(LANRERIAGetWebQuerySubType.GetWbActivities, new LANRERIAQuery(" select *, '' as ImageURL, (act.Title+'-'+act.Description) as ImgDescription "
                                                                                                + " from WbActivities act"
                                                                                                + " where act.Type ={0} and act.Status={1}"
                                + " order by act.ModifiedOn desc"
            ));

            // Lists up to ten blog entries, the rows with the fixed Type 0, for the user type in
            // {0}, which is bare and so must be numeric. ISNULL(Status,0) = 1 makes a null Status
            // count as not published. Both window tests compare against the current date and time,
            // inclusive: an EndDate stored as today at midnight already fails EndDate >= GetDate()
            // for the rest of today, while a StartDate of today at midnight passes. Newest uploads
            // come first.
            m_ListWebGetSubQuery.Add(LANRERIAGetWebQuerySubType.GetBlog, new LANRERIAQuery(" select Top 10 Title, Description, ImageName, ImageData, Remark "
                                                                                            + " From WbActivities"
                                                                                            + " Where Type = 0"
                                                                                            + " And ISNULL(Status,0) = 1"
                                                                                            + " And UserType = {0} "
                                                                                            + " And StartDate <= GetDate()"
                                                                                            + " And EndDate >= GetDate()"
                                                                                            + " Order By UploadedOn Desc limit 10"
            ));

            // Same window, status and user-type filter as GetBlog, for rows of Type 1, adding
            // Venue, UploadedOn and EventDate. Ordering is by EventDate, not upload time, so an
            // event entered last week but held next month sorts above one uploaded today for next
            // week. A null EventDate sorts after every dated row in this descending order on SQL
            // Server, so undated events come last among the ten.
            m_ListWebGetSubQuery.Add(LANRERIAGetWebQuerySubType.GetEvent, new LANRERIAQuery(" select Top 10 Title, Description, ImageName, ImageData, Venue, Remark, UploadedOn, EventDate"
                                                                                      + " From WbActivities"
                                                                                            + " Where Type = 1"
                                                                                            + " And ISNULL(Status,0) = 1"
                                                                                            + " And UserType = {0} "
                                                                                            + " And StartDate <= GetDate()"
                                                                                            + " And EndDate >= GetDate()"
                                                                                            + " Order By EventDate Desc limit 10"
            ));

            // Same shape as GetBlog for rows of Type 2, with UploadedOn also returned so each item
            // carries its upload time. At most ten rows, newest upload first, and only rows whose
            // StartDate to EndDate range contains the current moment; a row whose window has not
            // yet opened stays hidden even though its Status is 1.
            m_ListWebGetSubQuery.Add(LANRERIAGetWebQuerySubType.GetNews, new LANRERIAQuery(" select Top 10 Title, Description, ImageName, ImageData, Remark , UploadedOn"
                                                                                                + " From WbActivities"
                                                                                                + " Where Type = 2"
                                                                                                + " And ISNULL(Status,0) = 1"
                                                                                              + " And UserType = {0} "
                                                                                              + " And StartDate <= GetDate()"
                                                                                              + " And EndDate >= GetDate()"
                                                                                              + " Order By UploadedOn Desc limit 10 "
            ));

            // Rows of Type 3 under the same status, user-type and date-window rules as GetBlog.
            // Only Description and the image columns come back, so a caller that reads Title or
            // Remark from this result finds no such column. Ordering is newest upload first, ten
            // rows at most.
            m_ListWebGetSubQuery.Add(LANRERIAGetWebQuerySubType.GetThought, new LANRERIAQuery(" select Top 10 Description, ImageName, ImageData"
                                                                                             + " From WbActivities"
                                                                                            + " Where Type = 3"
                                                                                            + " And ISNULL(Status,0) = 1"
                                                                                             + " And UserType = {0} "
                                                                                             + " And StartDate <= GetDate()"
                                                                                            + " And EndDate >= GetDate()"
                                                                                            + " Order By UploadedOn Desc limit 10"
            ));

            // Rows of Type 4 under the same rules as GetBlog, returning Title, Description and the
            // image columns only. The fixed Type number in each of these five entries is the only
            // thing that keeps blog, event, news, thought and notification lists apart, since all
            // of them read WbActivities.
            m_ListWebGetSubQuery.Add(LANRERIAGetWebQuerySubType.GetNotification, new LANRERIAQuery(" select Top 10 Title, Description, ImageName, ImageData"
                                                                                                + " From WbActivities"
                                                                                                + " Where Type = 4"
                                                                                                + " And ISNULL(Status,0) = 1"
                                                                                                + " And UserType = {0} "
                                                                                                + " And StartDate <= GetDate()"
                                                                                                + " And EndDate >= GetDate()"
                                                                                                + " Order By UploadedOn Desc limit 10"
            ));


            // Lists employees whose JoiningDate falls in the last 30 days, newest first, with
            // branch, department and designation from each one's latest posting, picked by the
            // correlated Top 1 on EffectiveFrom. Left joins keep an employee with no posting,
            // showing null names. The cutoff keeps the time of day: run at 10:00 on 31 March,
            // DateAdd(d, -30, GetDate()) is 1 March 10:00, so a JoiningDate of 1 March 00:00 is
            // left out. The second text does the same with limit 1 and Date_Add(Now(), Interval
            // -30 day).
            m_ListWebGetSubQuery.Add(LANRERIAGetWebQuerySubType.GetNewJoinee, new LANRERIAQuery(" select Emp.Title, Emp.Name, Emp.CardNo, Emp.CellNo, MstBranch.Name as BranchName, Dept.Name as DeptName, Desig.Name as DesigName ,"
                                                                                                   + " Emp.JoiningDate "
                                                                                                   + " From PayMstEmployee Emp"

                                                                                                    + " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc)"
                                                                                                    + " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID"
                                                                                                    + " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID"
                                                                                                    + " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = Posting.BranchID"

                                                                                                   + " Where Emp.JoiningDate IS NOT NULL"
                                                                                                   + " And Emp.JoiningDate >= DateAdd(d, -30, GetDate())"
                                                                                                   + " Order By Emp.JoiningDate Desc ",

                                                                                                        //MySQl
                                                                                                      " select Emp.Title, Emp.Name, Emp.CardNo, Emp.CellNo, MstBranch.Name as BranchName, Dept.Name as DeptName, Desig.Name as DesigName ,"
                                                                                                    + " Emp.JoiningDate "
                                                                                                    + " From PayMstEmployee Emp"

                                                                                                     + " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1)"
                                                                                                     + " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID"
                                                                                                     + " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID"
                                                                                                     + " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = Posting.BranchID"

                                                                                                    + " Where Emp.JoiningDate IS NOT NULL"
                                                                                                    + " And Emp.JoiningDate >= Date_Add(Now(), Interval -30 day)"
                                                                                                    + " Order By Emp.JoiningDate Desc "
            ));



            // Produces one birthday row and one anniversary row per employee, each moved into the
            // current year: DOB 15 August 1990 becomes 15 August 2024 when run in 2024. {0} is
            // days back and {1} days ahead, both bare numbers. The lower bound keeps the current
            // time, so with {0} = 0 today's event at 00:00 is already past and drops out; {0} = 1
            // keeps it. Dates never move to next year, so on 28 December a 2 January birthday maps
            // to this January and misses a 7-day window. Null dates give a null EventDate and are
            // dropped.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetTodayBirthdayAnniversary, new LANRERIAQuery(" select A.*, MstBranch.Name as BranchName, Dept.Name as DeptName, Desig.Name as DesigName From"
                                                                                + " ("
                                                                                + " (Select Emp.ID as EmpID, DateAdd(yy, (Year(GetDate()) - Year(Emp.DOB)), Emp.DOB) as EventDate, 'Birthday' as Event,Emp.Title, Emp.Name, Emp.CardNo, Emp.CellNo From PayMstEmployee Emp)"
                                                                                + " UNION ALL (Select Emp.ID as EmpID, DateAdd(yy, (Year(GetDate()) - Year(Emp.AnniversaryDate)), Emp.AnniversaryDate) as EventDate, 'Anniversary' as Event, Emp.Title, Emp.Name, Emp.CardNo, Emp.CellNo From PayMstEmployee Emp)"
                                                                                + " ) as A"

                                                                                + " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = A.EmpID Order By EffectiveFrom Desc limit 1)"
                                                                                + " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID"
                                                                                + " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID"
                                                                                + " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = Posting.BranchID"

                                                                                + " Where A.EventDate >= GetDate() - {0} And A.EventDate <= DateAdd(d, {1}, GetDate())"
                                                                                + " Order By A.EventDate ",

            //MySql
                " select A.*, MstBranch.Name as BranchName, Dept.Name as DeptName, Desig.Name as DesigName From"
            + " ("
            + " (Select Emp.ID as EmpID, Date_Add(Emp.DOB, Interval (Year(GetDate()) - Year(Emp.DOB)) Year) as EventDate, 'Birthday' as Event,Emp.Title, Emp.Name, Emp.CardNo, Emp.CellNo From PayMstEmployee Emp)"
            + " UNION ALL (Select Emp.ID as EmpID, Date_Add(Emp.AnniversaryDate, Interval (Year(GetDate()) - Year(Emp.AnniversaryDate)) Year) as EventDate, 'Anniversary' as Event, Emp.Title, Emp.Name, Emp.CardNo, Emp.CellNo From PayMstEmployee Emp)"
            + " ) as A"

            + " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = A.EmpID Order By EffectiveFrom Desc limit 1)"
            + " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID"
            + " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID"
            + " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = Posting.BranchID"

            + " Where A.EventDate >= GetDate() - {0} And A.EventDate <= Date_Add(Now(), Interval {1} Day)"
            + " Order By A.EventDate "
            ));


            // Lists open tasks, Status 0, assigned to the value in {0}, which is quoted and
            // compared as a string. {1} is a database name placed before ..UserMaster, so the
            // source user's name comes from that database. Priority 0 or null reads 'Low', 1
            // 'Medium', 2 'High', and any other number gives a null PriorityName while the raw
            // Priority still comes back. PreviousTask shows the CombinedVNo of the task named in
            // PreviousTaskID through a self-join. Rows are grouped by voucher heading, then date
            // and number.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPendingTaskForUser, new LANRERIAQuery(" select T.VDate, T.CombinedVNo, ConDocNumber.VoucherHeading, T.DocNo, SourceUser.UserName as SourceUserName, MstParty.Name as PartyName, "
                                                                                   + " TCat.Name as TaskCategoryName, PT.CombinedVNo as PreviousTask, T.Description, T.StartDate, T.DueDate,  "
                                                                                   + " (Case ISNULL(T.Priority, 0) When 0 then 'Low' When 1 then 'Medium' When 2 then 'High' End) as PriorityName, T.Priority "
                                                                                   + " From EtDocumentTask T "

                                                                                   + " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = T.BranchID"
                                                                                   + " LEFT OUTER JOIN ConDocNumber ON ConDocNumber.ObjectID = T.ObjectID"
                                                                                   + " LEFT OUTER JOIN {1}..UserMaster SourceUser ON SourceUser.ID = T.SourceUserID"
                                                                                   + " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = T.CustomerID"
                                                                                   + " LEFT OUTER JOIN MstCommon TCat ON TCat.ID = T.TaskCategoryID "
                                                                                   + " LEFT OUTER JOIN EtDocumentTask PT ON PT.ID = T.PreviousTaskID"

                                                                                   + " where T.Status = 0"
                                                                                   + " And T.AssignedTo = '{0}'"
                                                                                   + " Order By ConDocNumber.VoucherHeading, T.VDate, T.CombinedVNo "
            ));


            // Per leave type applicable to employee {0}, gives DuringDebit, the sum of debits
            // (DebitCredit 0) from the date in {1} up to now, and Closing, credits minus debits up
            // to now over all time. Both skip transactions of voucher {2}, so a voucher's own
            // entries can be kept out of the figures. The outer Closing > 0 drops exhausted
            // leaves: 12 credited and 5 taken gives 7 and stays, 3 and 3 gives 0 and goes. A leave
            // with no transactions has a null Closing and is dropped too.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetLeaveTypeWiseSummary, new LANRERIAQuery(" select LeaveID, Leave, DuringDebit, Closing From "
                                                                                    + " ( Select PayMstLeave.ID as LeaveID, PayMstLeave.Name as Leave,  "
                                                                                    + " (Select Sum(LeaveNo) From PayEtLeaveTransaction Where DebitCredit = 0 And EmpID = Emp.ID and LeaveID = ELA.LeaveID And VDate >= LANRERIA_QUERY_FORMATDATE({1}) And VDate <= GetDate() And VID <> '{2}' ) as DuringDebit,  "
                                                                                    + " (Select Sum(Case DebitCredit When 1 then LeaveNo else -LeaveNo End) From PayEtLeaveTransaction Where EmpID = Emp.ID and LeaveID = ELA.LeaveID And VDate <= GetDate() And VID <> '{2}' ) as Closing  "
                                                                                    + " From PayMstEmployee Emp  "
                                                                                    + " LEFT OUTER JOIN PayMstEmployeeLeaveApplicable as ELA On ELA.EmpID = Emp.ID  "
                                                                                    + " LEFT OUTER JOIN PayMstLeave On ELA.LeaveID = PayMstLeave.ID  "
                                                                                    + " Where Emp.ID = '{0}' "
                                                                                    + " ) A Where Closing > 0 "
                                                                                    + " Order By Leave "
            ));


            // Lists each leave transaction of employee {0} dated on or after {1}, skipping rows
            // whose LeaveNo is zero or negative. DebitCredit 0 reads 'Taken' and any other value,
            // null included, reads 'Accrual', so a new DebitCredit code would show up as an
            // accrual. There is no ORDER BY, so rows come back in whatever order the database
            // returns and callers needing date order must sort them.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetLeaveTypeWiseDetail, new LANRERIAQuery(" select PayMstLeave.Name as Leave, (Case When T.DebitCredit = 0 then 'Taken' Else 'Accrual' End) as Type, T.LeaveNo, T.VNo, T.VDate "
                                                                                       + " From PayEtLeaveTransaction T "
                                                                                       + " LEFT OUTER JOIN PayMstLeave ON PayMstLeave.ID = T.LeaveID"
                                                                                       + " Where T.EmpID = '{0}' And T.VDate >= LANRERIA_QUERY_FORMATDATE({1}) "
                                                                                       + " And T.LeaveNo > 0 "
            ));


            // Walks up to six levels of managers above employee {0}. Each level takes the latest
            // posting of the previous person whose ParentID is present and is not the employee or
            // any manager already found, so a reporting loop stops instead of repeating names.
            // Once a level finds nothing, every higher level is null, since each join keys on the
            // one before: if A reports to B and B to C with no parent, Parent1 is B, Parent2 C,
            // the rest null. The Child join adds one row per direct report, repeating the manager
            // columns.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEmployeeReportingHierarchy, new LANRERIAQuery(" select Emp.Name, Parent1.Name as Parent1Name, Dept1.Name as Dept1Name, Desg1.Name as Desg1Name, "
                                                                                         + " Parent2.Name as Parent2Name, Dept2.Name as Dept2Name, Desg2.Name as Desg2Name, "
                                                                                         + " Parent3.Name as Parent3Name, Dept3.Name as Dept3Name, Desg3.Name as Desg3Name, "
                                                                                         + " Parent4.Name as Parent4Name, Dept4.Name as Dept4Name, Desg4.Name as Desg4Name, "
                                                                                         + " Parent5.Name as Parent5Name, Dept5.Name as Dept5Name, Desg5.Name as Desg5Name, "
                                                                                         + " Parent6.Name as Parent6Name, Dept6.Name as Dept6Name, Desg6.Name as Desg6Name, "
                                                                                         + " Child.Name as ChildName, DeptChild.Name as DeptChildName, DesgChild.Name as DesgChildName "
                                                                                         + " From PayMstEmployee Emp"

                                                                                         + " LEFT OUTER JOIN PayMstEmployeePosting P1 ON P1.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID And ISNULL(ParentID, '00000000-0000-0000-0000-000000000000') Not IN('00000000-0000-0000-0000-000000000000', Emp.ID) Order By EffectiveFrom Desc limit 1)"
                                                                                         + " LEFT OUTER JOIN PayMstEmployee Parent1 ON Parent1.ID = P1.ParentID"
                                                                                         + " LEFT OUTER JOIN PayMstCommon Dept1 ON Dept1.ID = P1.DeptID"
                                                                                         + " LEFT OUTER JOIN PayMstCommon Desg1 ON Desg1.ID = P1.DesigID  "

                                                                                         + " LEFT OUTER JOIN PayMstEmployeePosting P2 ON P2.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Parent1.ID And ISNULL(ParentID,'00000000-0000-0000-0000-000000000000') Not IN ('00000000-0000-0000-0000-000000000000', Emp.ID, Parent1.ID) Order By EffectiveFrom Desc limit 1)"
                                                                                         + " LEFT OUTER JOIN PayMstEmployee Parent2 ON Parent2.ID = P2.ParentID"
                                                                                         + " LEFT OUTER JOIN PayMstCommon Dept2 ON Dept2.ID = P2.DeptID"
                                                                                         + " LEFT OUTER JOIN PayMstCommon Desg2 ON Desg2.ID = P2.DesigID  "

                                                                                         + " LEFT OUTER JOIN PayMstEmployeePosting P3 ON P3.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Parent2.ID And ISNULL(ParentID,'00000000-0000-0000-0000-000000000000') Not IN ('00000000-0000-0000-0000-000000000000', Emp.ID, Parent1.ID, Parent2.ID) Order By EffectiveFrom Desc limit 1)"
                                                                                         + " LEFT OUTER JOIN PayMstEmployee Parent3 ON Parent3.ID = P3.ParentID"
                                                                                         + " LEFT OUTER JOIN PayMstCommon Dept3 ON Dept3.ID = P3.DeptID"
                                                                                         + " LEFT OUTER JOIN PayMstCommon Desg3 ON Desg3.ID = P3.DesigID  "

                                                                                         + " LEFT OUTER JOIN PayMstEmployeePosting P4 ON P4.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Parent3.ID And ISNULL(ParentID,'00000000-0000-0000-0000-000000000000') Not IN ('00000000-0000-0000-0000-000000000000', Emp.ID, Parent1.ID, Parent2.ID, Parent3.ID) Order By EffectiveFrom Desc limit 1)"
                                                                                         + " LEFT OUTER JOIN PayMstEmployee Parent4 ON Parent4.ID = P4.ParentID"
                                                                                         + " LEFT OUTER JOIN PayMstCommon Dept4 ON Dept4.ID = P4.DeptID"
                                                                                         + " LEFT OUTER JOIN PayMstCommon Desg4 ON Desg4.ID = P4.DesigID  "

                                                                                         + " LEFT OUTER JOIN PayMstEmployeePosting P5 ON P5.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Parent4.ID And ISNULL(ParentID,'00000000-0000-0000-0000-000000000000') Not IN ('00000000-0000-0000-0000-000000000000', Emp.ID, Parent1.ID, Parent2.ID, Parent3.ID, Parent4.ID) Order By EffectiveFrom Desc limit 1)"
                                                                                         + " LEFT OUTER JOIN PayMstEmployee Parent5 ON Parent5.ID = P5.ParentID"
                                                                                         + " LEFT OUTER JOIN PayMstCommon Dept5 ON Dept5.ID = P5.DeptID"
                                                                                         + " LEFT OUTER JOIN PayMstCommon Desg5 ON Desg5.ID = P5.DesigID  "

                                                                                         + " LEFT OUTER JOIN PayMstEmployeePosting P6 ON P6.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Parent5.ID And ISNULL(ParentID,'00000000-0000-0000-0000-000000000000') Not IN ('00000000-0000-0000-0000-000000000000', Emp.ID, Parent1.ID, Parent2.ID, Parent3.ID, Parent4.ID, Parent5.ID) Order By EffectiveFrom Desc limit 1)"
                                                                                         + " LEFT OUTER JOIN PayMstEmployee Parent6 ON Parent6.ID = P6.ParentID"
                                                                                         + " LEFT OUTER JOIN PayMstCommon Dept6 ON Dept6.ID = P6.DeptID"
                                                                                         + " LEFT OUTER JOIN PayMstCommon Desg6 ON Desg6.ID = P6.DesigID  "

                                                                                         + " LEFT OUTER JOIN(Select PayMstEmployee.ID as EmpID, PayMstEmployee.Name, P.ParentID From PayMstEmployee LEFT OUTER JOIN PayMstEmployeePosting P ON P.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = PayMstEmployee.ID Order By EffectiveFrom Desc limit 1)) as Child ON Child.ParentID = Emp.ID"
                                                                                         + " LEFT OUTER JOIN PayMstEmployeePosting ChildPost ON ChildPost.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Child.EmpID And ISNULL(ParentID, '00000000-0000-0000-0000-000000000000') Not IN('00000000-0000-0000-0000-000000000000', Child.EmpID) Order By EffectiveFrom Desc limit 1 )"
                                                                                         + " LEFT OUTER JOIN PayMstCommon DeptChild ON DeptChild.ID = ChildPost.DeptID"
                                                                                         + " LEFT OUTER JOIN PayMstCommon DesgChild ON DesgChild.ID = ChildPost.DesigID  "

                                                                                         + " Where Emp.ID = '{0}' "
            ));


            // Searches employees by substring in name, card number or cell number, with {0} placed
            // inside '%{0}%' three times. An empty value turns each test into LIKE '%%', which
            // matches every non-null value, so the whole employee list comes back. A % or _ inside
            // the value acts as a wildcard rather than a literal character. Department,
            // designation and branch come from the latest posting, and no ORDER BY is given.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEmployeeSearch, new LANRERIAQuery(" select Emp.Title, Emp.Name, Emp.CardNo, Emp.CellNo, MstBranch.Name as BranchName, Dept.Name as DeptName, Desig.Name as DesigName "
                                                                                   + " From PayMstEmployee Emp"

                                                                                     + " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1)"
                                                                                     + " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID"
                                                                                     + " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID"
                                                                                     + " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = Posting.BranchID"

                                                                                   + " Where Emp.Name Like '%{0}%' OR Emp.CardNo Like '%{0}%' OR Emp.CellNo Like '%{0}%' "
            ));


            // Searches business partners of Type 0 or 2007, the two types
            // GetMstBusinessPartnerWithCriteria labels Distributor and Customer, by substring in
            // name, code or cell number. The parentheses around the three LIKE tests keep the type
            // filter applied to all of them; without them a name match alone would return partners
            // of any type. An empty {0} returns every partner of those two types, unsorted.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetCustomerSearch, new LANRERIAQuery(" select BP.Name, BP.Code, BP.CellNo "
                                                                                  + " From MstBusinessPartner BP"
                                                                                + " Where BP.Type IN(0, 2007) And (BP.Name Like '%{0}%' OR BP.Code Like '%{0}%' OR BP.CellNo Like '%{0}%') "
            ));


            // Returns one employee, with {0} quoted, along with branch, department, designation,
            // category, grade and division from the latest posting, and ReportingTo as the name of
            // that posting's ParentID. EmpType reads 'Temporary' only for Type 0; any other value,
            // null included, falls to the ELSE and reads 'permanent'. An unknown ID returns no
            // rows rather than a row of nulls, while a known employee without a posting returns a
            // row with null posting fields.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEmployeeInfo, new LANRERIAQuery(" select Emp.ID, Emp.Title, Emp.Name, Emp.CardNo, Emp.CellNo,MstBranch.ID as BranchID, MstBranch.Name as BranchName, MstBranch.Code as BranchCode, Dept.ID as DeptID, Dept.Name as DeptName, Desig.ID as DesigID, Desig.Name as DesigName, Division.ID as DivisionID, Division.Name as DivisionName "
                                                                                            + ", Cat.ID as CategoryID, Cat.Name as CategoryName,Grade.ID as GradeID, Grade.Name as GradeName, Emp.JoiningDate, Emp.ConfirmationDate "
                                                                                             + ", case Emp.Type when 0 then 'Temporary' else 'permanent' end as EmpType, Posting.ParentID, P1.Name as ReportingTo "
                                                                                            + " From PayMstEmployee Emp"

                                                                                            + " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1)"
                                                                                            + " LEFT OUTER JOIN PayMstEmployee P1 on P1.ID = Posting.ParentID"
                                                                                            + " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID"
                                                                                            + " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID"
                                                                                            + " LEFT OUTER JOIN PayMstCommon Cat ON Cat.ID = Posting.CategoryID"
                                                                                            + " LEFT OUTER JOIN PayMstCommon Grade ON Grade.ID = Posting.GradeID"
                                                                                             + " LEFT OUTER JOIN MstDivision Division on Division.ID = Posting.DivisionID"
                                                                                            + " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = Posting.BranchID"

                                                                                   + " Where Emp.ID = '{0}' "
            ));


            // Returns the full business-partner record for {0}, which appears twice inside
            // LANRERIA_QUERY_FORMATUNIQUEID markers. Main and delivery addresses join separate
            // aliases of the same tables, and the names run against intuition: City, State and
            // MstCountry resolve the main address, while MstCity, MstState and Country resolve the
            // delivery address. Nationality is another MstCountry alias, joined through the Extin
            // row. ContactName is one contact picked by Top 1 with no ORDER BY, so which one is
            // not fixed when there are several. Transporter and Agent are themselves
            // MstBusinessPartner rows.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetCustomerInfo, new LANRERIAQuery(" selECT BP.CommissionTemplateID, BP.CommissionRate, BP.CommissionType, BP.AllowSalesReturn, BP.PriceCategoryBasedOn, " +
                                                                                         " BP.DiscountCategoryBasedOn, BP.DiscountCategoryID, BP.ESI_PFApplicable, " +
                                                                                         " BP.CashDiscountID, BP.JobberType, BP.ID, BP.DailySalesLimit, " +
                                                                                         " BP.Type, BP.FirmType , BP.TypeName, BP.Name, BP.Code, BP.IDName, BP.FLName, BP.Inactive, BP.Address1, BP.Address2, BP.Address3, " +
                                                                                         " BP.CityID, BP.BankGuaranteeApplicable, BP.BankID, BP.GuaranteeAmount, BP.ExpiryDate, MstTransporter.Name AS Transporter, " +
                                                                                         " BP.CreditLimitBasedOn, BP.StateID, BP.CountryID, BP.PhoneNo, BP.FaxNo, BP.Email, BP.CellNo, BP.GLID, MstGL.Name AS Ledger,  " +
                                                                                         " BP.PriceCategoryID, BP.CategoryID, BP.TerritoryID, BP.TransporterID, BP.STNo, BP.TINNo, BP.CSTNo, BP.PANNo, BP.ServiceTaxRegNo,  " +
                                                                                         " BP.CERegNo, BP.CEECCNo, BP.CERange, BP.CEDivision, BP.CEJurisdiction, BP.CECommissionerate, BP.TDSApplicable, BP.TCSApplicable , " +
                                                                                         " BP.RebatForm,  BP.CDOnPayment, BP.WCTApplicable, BP.MappingCode,  " +
                                                                                         " BP.Extin1, BP.Extin2, BP.Extin3, BP.Extin4, BP.Extin5, BP.Extin6, BP.Extin7, " +
                                                                                         " BP.Extin8, BP.Extin9, BP.Extin10, BP.PIN, City.Name AS City, State.Name AS State, MstCountry.Name AS Country, BP.PriorityID,  " +
                                                                                         " MstPriceCategory.Name AS PriceCategory, MstPartyCategory.Name AS PartyCategory, MstTerritory.Name AS Territory, BP.SubParty,  " +
                                                                                         " Salesman.Name AS SalesmanName, Agent.Name AS AgentName, BP.SalesmanID, BP.CreditLimit, BP.MaxCredit, BP.CreditDays, BP.GracePeriod,  " +
                                                                                         " BP.Interest, BP.ValidUpto, BP.DelAddress1, BP.DelAddress2, BP.DelAddress3, BP.AgentID, MstCity.Name AS DelCityName, " +
                                                                                         " BP.MultiCurrency, BP.SkipBillToBillOS, " +
                                                                                         " MstState.Name AS DelStateName, Country.Name AS DelCountryName, BP.DelCityID, BP.DelStateID,  " +
                                                                                         " BP.DelCountryID, BP.DelPIN, BP.DelCellNo, BP.RatePolicy, " +
                                                                                         " BP.DelPhoneNo, BP.Longitude, BP.Latitude, BP.CustomerType, BP.DelFax, BP.DelEmail, " +
                                                                                         " BP.BankName, BP.Branch, BP.JointHolder, BP.BankAcNo, BP.SwiftCode, BP.RTGSCode, BP.BPImage, BP.Remark,BP.TDSSectionID, MstTDSSection.Name AS TDSSection,BP.CodePrefix,BP.CodeNo , BP.PartyType, BP.PrimaryBranchID, " +
                                                                                         " PosMstCard.Name As CardTypeName , Nationality.Name As CountryName ,Extin.FatherName,Extin.MaritalStatus,Extin.Gender,Extin.DateOfBirth,   " +
                                                                                         " Extin.Anniversary,Extin.PreferredAddress,Extin.Occupation,Extin.CompanyName,Extin.Nationality,Extin.CINNo,Extin.ResidentStatus,Extin.IDProof, " +
                                                                                         " Extin.POSCurve,Extin.POSCardType,Extin.POSCardNo, (select top (1)  Name  as ContactName from MstBusinessPartnerCP where PartyID = LANRERIA_QUERY_FORMATUNIQUEID({0}) ) as ContactName" +
                                                                                         " FROM MstBusinessPartner AS BP  " +
                                                                                         " LEFT OUTER JOIN MstBusinessPartnerExtin As Extin ON Extin.ID = BP.ID " +
                                                                                         " LEFT OUTER JOIN MstCountry As Nationality ON Nationality.ID = Extin.Nationality " +
                                                                                         " LEFT OUTER JOIN PosMstCard  ON PosMstCard.ID = Extin.POSCardType" +
                                                                                         " LEFT OUTER JOIN MstCountry As Country ON BP.DelCountryID = Country.ID" +
                                                                                         " LEFT OUTER JOIN MstState ON BP.DelStateID = MstState.ID" +
                                                                                         " LEFT OUTER JOIN MstCity ON BP.DelCityID = MstCity.ID  " +
                                                                                         " LEFT OUTER JOIN MstSalesTeam AS Salesman ON BP.SalesmanID = Salesman.ID" +
                                                                                         " LEFT OUTER JOIN MstCommon AS MstPartyCategory ON BP.CategoryID = MstPartyCategory.ID" +
                                                                                         " LEFT OUTER JOIN MstTerritory ON BP.TerritoryID = MstTerritory.ID" +
                                                                                         " LEFT OUTER JOIN MstCommon AS MstPriceCategory ON BP.PriceCategoryID = MstPriceCategory.ID  " +
                                                                                         " LEFT OUTER JOIN MstCountry ON BP.CountryID = MstCountry.ID  " +
                                                                                         " LEFT OUTER JOIN MstState AS State ON BP.StateID = State.ID  " +
                                                                                         " LEFT OUTER JOIN MstCity AS City ON BP.CityID = City.ID  " +
                                                                                         " LEFT OUTER JOIN MstLedger AS MstGL ON MstGL.ID = BP.GLID  " +
                                                                                         " LEFT OUTER JOIN MstBusinessPartner AS MstTransporter ON MstTransporter.ID = BP.TransporterID " +
                                                                                         " LEFT OUTER JOIN MstBusinessPartner AS Agent ON BP.AgentID = Agent.ID   " +
                                                                                         " LEFT OUTER JOIN MstTDSSection ON BP.TDSSectionID = MstTDSSection.ID  " +
                                                                                         " Where BP.ID =  LANRERIA_QUERY_FORMATUNIQUEID({0}) "
                                                                                 ));

            // Reads user {0} from {2}..UserMaster, {2} being a database name, and describes the
            // record {1}, which is looked up as an employee, business partner and user ID alike.
            // The image is the first attachment of {1} that has a DocumentDetailID, falling back
            // to U.UserImage when none exists. MasterName concatenates the name from all three
            // tables with each missing lookup turned into '', so only the table holding {1}
            // contributes: an employee named 'X' yields 'X'. MasterCode does the same for employee
            // and partner codes only. datetoday is the server clock.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetUserImage, new LANRERIAQuery(" select ISNULL((Select Top 1 Attachment From EtDocumentAttachment Where DocumentID = '{1}' And DocumentDetailID IS NOT NULL limit 1), U.UserImage) as UserEmpCustImage " +
                                                                            " ,U.AuthoritySetup, GETDATE() as datetoday, " +
                                                                            " ISNULL((Select Name From PayMstEmployee Where ID = '{1}'),'') + ISNULL((Select Name From MstBusinessPartner Where ID = '{1}'),'') + ISNULL((Select FullName From {2}..UserMaster Where ID = '{1}'),'') as MasterName, " +
                                                                            " ISNULL((Select Code From PayMstEmployee Where ID = '{1}'),'') + ISNULL((Select Code From MstBusinessPartner Where ID = '{1}'), '') as MasterCode " +
                                                                            " From {2}..UserMaster U Where U.ID = '{0}' "
                                                                    ));

            // Lists unapproved attendance, ISNULL(Status, 0) = 0, for employees whose latest
            // posting reports to {0}. Att unions rows of modes other than 3 with mode 3 rows
            // grouped per employee, date, machine, mode and DayType, the latter only when that
            // employee and date have no other-mode row; those carry null in and out times. Machine
            // in and out times are the earliest InTime and latest OutTime among mode 3 rows on the
            // same day. Day matching strips time with DateAdd(D, 0, DateDiff(D, 0, x)):
            // '2024-05-03 14:20' becomes '2024-05-03 00:00'. Status is always 0.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetChildEmployeeForAttendanceApproval, new LANRERIAQuery(" select Emp.ID as EmpID, Emp.Title, Emp.Title +' ' + Emp.Name as Name, Emp.CardNo, MstBranch.Name as BranchName, Dept.Name as DeptName, Desig.Name as DesigName, PayMstShift.SWorkTime as ShiftInTime, PayMstShift.EWorkTime as ShiftOutTime, Att.MarkDate, Att.InTime, Att.OutTime, 0 as Status, " +
                                                                                                  " (select Top 1 InTime from WbAttendance where Mode = 3 And EmpID = Emp.ID And DateAdd(D, 0, DateDiff(D, 0, convert(datetime, MarkDate, 103))) = DateAdd(D, 0, DateDiff(D, 0, convert(datetime, Att.MarkDate, 103))) Order By InTime limit 1) as MachineInTime, " +
                                                                                                  " (select Top 1 OutTime from WbAttendance where Mode = 3 And EmpID = Emp.ID And DateAdd(D,0, DateDiff(D, 0, convert(datetime, MarkDate, 103))) = DateAdd(D, 0, DateDiff(D, 0, convert(datetime, Att.MarkDate, 103))) Order By OutTime Desc) as MachineOutTime, " +
                                                                                                  " ISNULL(Att.Location, '') + ', ' + ISNULL(Att.OutLocation, '') + ', ' + ISNULL((Select Top 1 MachineID From WbAttendance Where EmpID = Emp.ID And Mode = 3 And DateAdd(D, 0, DateDiff(D, 0, convert(datetime, MarkDate, 103))) = DateAdd(D, 0, DateDiff(D, 0, convert(datetime, Att.MarkDate, 103))) Order By InTime), '') +', ' + ISNULL(Att.Remark, '') as Remark, DayType, ApprovalRemark " +
                                                                                                  " From PayMstEmployee Emp" +
                                                                                                  " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1) " +
                                                                                                  " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID" +
                                                                                                  " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID" +
                                                                                                  " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = Posting.BranchID " +
                                                                                                  " LEFT OUTER JOIN PayMstShift ON PayMstShift.ID = Posting.ShiftID " +
                                                                                                  " LEFT OUTER JOIN((Select EmpID, MarkDate, InTime, OutTime, Remark, ApprovalRemark, MachineID, Mode, Location, OutLocation, DayType " +
                                                                                                  " From WbAttendance Where mode<> 3 And ISNULL(Status, 0) = 0) " +
                                                                                                  " UNION ALL(Select EmpID, MarkDate, Null as InTime, Null as OutTime, '' as Remark, '' as ApprovalRemark, MachineID, Mode, '' as Location, '' as OutLocation, DayType From WbAttendance Where mode = 3 And ISNULL(Status, 0) = 0 And NOT EXISTS(Select ID From WbAttendance W Where W.EmpID = WbAttendance.EmpID And W.MarkDate = WbAttendance.MarkDate And Mode <> 3) Group By EmpID, MarkDate, MachineID, Mode, DayType)) as Att ON Att.EmpID = Emp.ID " +
                                                                                                  " Where Posting.ParentID IS NOT NULL And ATT.EmpID IS NOT NULL And Posting.ParentID = LANRERIA_QUERY_FORMATUNIQUEID({0}) Order by Emp.ID, Att.MarkDate desc ",

                                                                                                   " select Emp.ID as EmpID, Emp.Title, Emp.Title +' ' + Emp.Name as Name, Emp.CardNo, MstBranch.Name as BranchName, Dept.Name as DeptName, Desig.Name as DesigName, PayMstShift.SWorkTime as ShiftInTime, PayMstShift.EWorkTime as ShiftOutTime, Att.MarkDate, Att.InTime, Att.OutTime, 0 as Status, " +
                                                                                                 " (select InTime from WbAttendance where Mode = 3 And EmpID = Emp.ID And Date(MarkDate) = Date(Att.MarkDate) Order By InTime limit 1) as MachineInTime,  " +
                                                                                                 " (select OutTime from WbAttendance where Mode = 3 And EmpID = Emp.ID And Date(MarkDate) = Date(Att.MarkDate) Order By OutTime Desc limit 1) as MachineOutTime, " +
                                                                                                 " ISNULL(Att.Location, '') + ', ' + ISNULL(Att.OutLocation, '') + ', ' + ISNULL((Select MachineID From WbAttendance Where EmpID = Emp.ID And Mode = 3 And Date(MarkDate) = Date(Att.MarkDate) Order By InTime limit 1), '') +', ' + ISNULL(Att.Remark, '') as Remark, DayType, ApprovalRemark " +
                                                                                                 " From PayMstEmployee Emp" +
                                                                                                 " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1) " +
                                                                                                 " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID" +
                                                                                                 " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID" +
                                                                                                 " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = Posting.BranchID " +
                                                                                                 " LEFT OUTER JOIN PayMstShift ON PayMstShift.ID = Posting.ShiftID " +
                                                                                                 " LEFT OUTER JOIN((Select EmpID, MarkDate, InTime, OutTime, Remark, ApprovalRemark, MachineID, Mode, Location, OutLocation, DayType " +
                                                                                                 " From WbAttendance Where mode<> 3 And ISNULL(Status, 0) = 0) " +
                                                                                                 " UNION ALL(Select EmpID, MarkDate, Null as InTime, Null as OutTime, '' as Remark, '' as ApprovalRemark, MachineID, Mode, '' as Location, '' as OutLocation, DayType From WbAttendance Where mode = 3 And ISNULL(Status, 0) = 0 And NOT EXISTS(Select ID From WbAttendance W Where W.EmpID = WbAttendance.EmpID And W.MarkDate = WbAttendance.MarkDate And Mode <> 3) Group By EmpID, MarkDate, MachineID, Mode, DayType)) as Att ON Att.EmpID = Emp.ID " +
                                                                                                 " Where Posting.ParentID IS NOT NULL And ATT.EmpID IS NOT NULL And Posting.ParentID = LANRERIA_QUERY_FORMATUNIQUEID({0}) Order by Emp.ID, Att.MarkDate desc "
                                                                    ));


            // Lists active employees as Code, ID and a trimmed title-plus-name. {0} is text placed
            // before SELECT and {1} text placed after the fixed conditions and before ORDER BY, so
            // {1} must start with And or be empty. Employees with a full-and-final record marked
            // StopInFinance = 1, Inactive set, or PayMode 5 are left out; null Inactive and
            // PayMode count as 0. Trimming handles a blank title: 'Mr' and 'Smith' give 'Mr
            // Smith', '' and 'Smith' give 'Smith'. A null Title makes the whole Name null, since +
            // with null yields null.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetAllEmployees, new LANRERIAQuery(" {0} Select Code, ID, LTRIM(RTRIM( Title +' '+ Name )) As Name " +
                                                                           " from paymstemployee where PayMstEmployee.ID Not IN (Select EmpID From PayEtEmpFullandFinal Where StopInFinance = 1) And ISNULL(PayMstEmployee.Inactive,0) = 0 And ISNULL(PayMstEmployee.PayMode,0) <> 5 " +
                                                                           " {1} Order by Name  "));
            // Returns the ID and Name of every leave type in name order. There is no Inactive
            // test, so every row of PayMstLeave comes back, and GetMstLeaveDetailbyVid and
            // GetLeaveTypeWiseDetail resolve leave names from the same table without one either.
            // The text has no slots, so callers pass no values.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstLeave, new LANRERIAQuery(" select ID, Name From PayMstLeave order by Name  "));

            // Gives the next leave voucher number for prefix {0}, passed inside N'...' as a
            // Unicode literal: the highest VNo for that prefix plus one, or 1 when the prefix has
            // no vouchers, because IsNull turns the null MAX into 0. Prefix 'LV' with vouchers 1
            // to 7 yields 8. Only the prefix is compared, so numbering is shared across every
            // branch, division and voucher type stored in PayEtLeave under that prefix.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayEtLeaveMaxVno, new LANRERIAQuery(" select IsNull(MAX(VNo),0)+1 as VNo from PayEtLeave where prefix = N'{0}'  "));

            // Lists leave vouchers dated between {0} and {1} inclusive for the employee IDs in
            // {2}, which is inserted raw into IN (...), so the caller supplies a ready, quoted,
            // comma-separated list. Editable is 0 for ApprovalStatus 1 or 3, 1 when the highest
            // recorded AuthLevel is exactly 1, and 0 otherwise, including when no authorization
            // rows exist, because ISNULL gives 0. Status numbers 0 to 3 map to names and anything
            // else reads 'MoveBack'. ApprovalRemark is the remark with the highest RowVersion.
            // Newest date, then highest number, first.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstLeaveList, new LANRERIAQuery(" select leave.ID,leave.VDate, leave.CombinedVNo , leave.Remark, leave.ApprovalStatus, " +
                                                                                " (Case When leave.ApprovalStatus IN(1, 3) then 0 When ISNULL((Select Max(AuthLevel) From ETAuthorizationStatus Where DocumentID = leave.ID),0) = 1 Then 1 Else 0 End) as Editable, case leave.ApprovalStatus when 0 then 'Pending' when 1 then 'Approved' when 2 then 'OnHold'  when 3 then 'Rejected' else 'MoveBack' end as ApprovalStatusName, Branch.Name as BranchName, Division.Name as DivisionName, " +
                                                                                " Emp.CardNo, Emp.Code as EmpCode,Emp.Name EMPName, Dept.Name as DeptName, Desig.Name as DesigName, Location.Name as LocationName,Zone.Name as ZoneName, " +
                                                                                " (Select Top 1 AuthRemark from ETAuthorizationStatus Where DocumentID = Leave.ID Order by RowVersion desc limit 1) as ApprovalRemark  " +
                                                                                " from PayEtLeave leave " +
                                                                                " LEFT OUTER JOIN PayMstEmployee Emp on Emp.ID = leave.EmpID" +
                                                                                " LEFT OUTER JOIN MstBranchWarehouse Branch on Branch.ID = leave.BranchID" +
                                                                                " LEFT OUTER JOIN MstDivision Division on Division.ID = leave.DivisionID" +

                                                                                " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1) " +
                                                                                " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID" +
                                                                                " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID" +
                                                                                " LEFT OUTER JOIN MstTerritory Location on Location.ID = Posting.LocationID" +
                                                                                " LEFT OUTER JOIN MstTerritory Zone on Zone.ID = Posting.ZoneID" +

                                                                                " Where 1 = 1 and leave.VDate between LANRERIA_QUERY_FORMATDATE({0}) and LANRERIA_QUERY_FORMATDATE({1}) " +
                                                                                " AND leave.EmpID IN ({2}) " +
                                                                                " Order by leave.VDate desc, Leave.VNo desc "
));


            // Returns one leave voucher with one row per detail line, header columns repeated on
            // each; a voucher with no lines still gives one row with null detail columns.
            // ApprovalMessage reads 'Approved' for ApprovalStatus 1, 'Rejected' for 3, otherwise
            // 'Pending At Level' followed directly by the highest AuthLevel recorded, or 0 when
            // none: highest level 2 gives 'Pending At Level2', with no space between. Leave names
            // come from PayMstLeave through each line's LeaveID, and a line whose LeaveID finds no
            // leave keeps a null leavename.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstLeaveDetailbyVid, new LANRERIAQuery(" select leave.[ID] ,leave.[BranchID] ,leave.[DivisionID] ,leave.[Prefix] ,leave.[VNo] ,leave.[Suffix] ,leave.[VDate] ,leave.[VType] ,leave.[Status], leave.[ApprovalStatus], leave.[CombinedVNo]," +
                                                                                " leave.[EmpID] , leave.[ResumeDate], leave.[Remark], leave.[Amount], leave.[PayOption], leave.[LeavePeriodType], leave.[RemarkToFinance], " +
                                                                                " leavedetail.[ID] as leavedetailid, leavedetail.[VID], leavedetail.[LeaveID], mstleave.[Name] as leavename,  " +
                                                                                " leavedetail.[FromDate], leavedetail.[ToDate], leavedetail.[Period], " +
                                                                                " leavedetail.[Reason], leavedetail.[LeaveIn], leavedetail.[Amount], leavedetail.[Rate], " +
                                                                                " leavedetail.[LeavePeriodType], leavedetail.[IsTemperory], " +
                                                                                " (Case When leave.ApprovalStatus = 1 Then 'Approved' When leave.ApprovalStatus = 3 Then 'Rejected' " +
                                                                                " Else 'Pending At Level' + Cast(ISNULL((Select Max(AuthLevel) From ETAuthorizationStatus Where DocumentID = leave.ID),0) as nvarchar(10)) End) as ApprovalMessage " +
                                                                                " from PayEtLeave leave " +
                                                                                " LEFT OUTER JOIN PayEtLeaveDetail leavedetail on leavedetail.VID = leave.ID " +
                                                                                " LEFT OUTER JOIN PayMstLeave mstleave on mstleave.ID = leavedetail.LeaveID " +
                                                                                " Where leave.ID = LANRERIA_QUERY_FORMATUNIQUEID({0}) "
                                            ));


            // Lists expense heads whose Inactive equals 0, with ledger and sub-ledger names
            // resolved through GLID and SLID. The test is a plain equality, so rows with a null
            // Inactive are left out as well, unlike the ISNULL tests used by many other entries
            // here. A head whose ledger or sub-ledger is missing still appears, with a null
            // GlidName or SlidName. Sorted by name.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstAdminExpenses, new LANRERIAQuery(" select expense.ID, expense.Name, expense.Code, expense.FLName, expense.GLID, ledger.Name as GlidName, subledger.Name as SlidName, "
                                                                                  + " expense.SLID, expense.CodePrefix,  expense.CodeNo, expense.ExpenseType, expense.ExpenseTypeName  "
                                                                                  + " From MstAdminExpenses  expense"
                                                                                  + " LEFT OUTER JOIN MstLedger ledger on ledger.ID = expense.GLID"
                                                                                  + " LEFT OUTER JOIN MstSubLedger subledger on subledger.ID = expense.SLID"
                                                                                  + " where expense.Inactive = 0 Order by expense.name "));
            
            // Next expense-claim number for prefix {0}, which sits inside N'...' so it is compared
            // as a Unicode literal and matches only rows stored with exactly that prefix. MAX(VNo)
            // over no rows is null and IsNull turns it into 0, so a fresh prefix starts at 1;
            // prefix 'EC' with numbers up to 41 returns 42. Gaps left by deleted claims are not
            // reused, since only the maximum is read.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtExpenseClaimMaxVno, new LANRERIAQuery(" select IsNull(MAX(VNo),0)+1 as VNo from EtExpenseClaim where prefix = N'{0}' "));

            // Lists loan schemes whose Inactive equals 0, giving each one's interest rate,
            // interest type and maximum amount. Rows with a null Inactive fail the plain equality
            // and are excluded. There is no ORDER BY, and GetChildEmployeeForLoanApproval resolves
            // a loan's LoanID to its scheme name against this same table.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayMstLoanScheme, new LANRERIAQuery(" select ID, Name, InterestRate, InterestType, MaxAmount from PayMstLoanScheme where Inactive = 0 "));
            
            // Loan counterpart of GetMstLeaveList over PayEtLoan: the same inclusive {0} to {1}
            // date range, raw {2} employee list, Editable rule, status names and latest
            // ApprovalRemark. Worked Editable case: a loan with ApprovalStatus 0 and authorization
            // rows up to level 1 returns 1; once a level 2 row exists it returns 0, and an
            // approved or rejected loan always returns 0. Department, designation, location and
            // zone come from the borrower's latest posting.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstLoanList, new LANRERIAQuery(" select loan.ID,loan.VDate, loan.CombinedVNo , loan.ApprovalStatus, " +
                                                                                " (Case When loan.ApprovalStatus IN(1, 3) then 0 When ISNULL((Select Max(AuthLevel) From ETAuthorizationStatus Where DocumentID = loan.ID),0) = 1 Then 1 Else 0 End) as Editable, case loan.ApprovalStatus when 0 then 'Pending' when 1 then 'Approved' when 2 then 'OnHold'  when 3 then 'Rejected' else 'MoveBack' end as ApprovalStatusName, Branch.Name as BranchName, Division.Name as DivisionName, " +
                                                                                " Emp.CardNo, Emp.Code as EmpCode,Emp.Name EMPName, Dept.Name as DeptName, Desig.Name as DesigName, Location.Name as LocationName,Zone.Name as ZoneName, " +
                                                                                " (Select Top 1 AuthRemark from ETAuthorizationStatus Where DocumentID = loan.ID Order by RowVersion desc limit 1) as ApprovalRemark" +
                                                                                " from PayEtLoan loan " +
                                                                                " LEFT OUTER JOIN PayMstEmployee Emp on Emp.ID = loan.EmpID" +
                                                                                " LEFT OUTER JOIN MstBranchWarehouse Branch on Branch.ID = loan.BranchID" +
                                                                                " LEFT OUTER JOIN MstDivision Division on Division.ID = loan.DivisionID" +

                                                                                " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1) " +
                                                                                " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID" +
                                                                                " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID" +
                                                                                " LEFT OUTER JOIN MstTerritory Location on Location.ID = Posting.LocationID" +
                                                                                " LEFT OUTER JOIN MstTerritory Zone on Zone.ID = Posting.ZoneID" +

                                                                                " Where 1 = 1 and loan.VDate between LANRERIA_QUERY_FORMATDATE({0}) and LANRERIA_QUERY_FORMATDATE({1}) " +
                                                                                " AND loan.EmpID IN ({2}) " +
                                                                                " Order by loan.VDate desc, loan.VNo desc "
                     ));

            // Next loan voucher number for prefix {0}, using the MAX plus one rule: the highest
            // existing VNo for the prefix plus one, or 1 when none exists. Only the prefix is
            // compared, so loan vouchers of every branch and type share one sequence per prefix,
            // and prefix 'LN' with 1, 2 and 9 in use yields 10 rather than filling the gap.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayEtLoanMaxVno, new LANRERIAQuery(" select IsNull(MAX(VNo),0)+1 as VNo from PayEtLoan where prefix = N'{0}' "));

            // Lists every income-tax deduction head with its section name, sorted by Name. Where 1
            // = 1 is always true, so every row of PayMstITDeduction returns, with no inactive
            // test. GetPayMstITDeclaration resolves a declaration line's DeductionID to a name
            // against this same table.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayMstITDeduction, new LANRERIAQuery(" select PayMstITDeduction.ID As ID ,PayMstITDeduction.Name,  PayMstITDeduction.SectionName FROM PayMstITDeduction Where 1 = 1 Order By Name "));

            // Returns employee {0}'s tax declaration lines for year {1}, the year wrapped in
            // LANRERIA_QUERY_FORMATNUMBER rather than quoted. The monthly HRA columns run from
            // April through March, so a caller mapping them to calendar months must start at
            // April. Each line carries the deduction name from PayMstITDeduction; a line whose
            // DeductionID finds no deduction shows a null Deduction but still returns.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayMstITDeclaration, new LANRERIAQuery(" selECT D.ID, D.EmpID, D.Date, D.Year, D.DeductionID, D.OtherIncome, D.Amount, D.Taxable, D.PF, D.TDS, D.Surcharge, D.EDUCess, D.HRAApr, D.HRAMay, D.HRAJun, D.HRAJul, D.HRAAug, D.HRASep, D.HRAOct, D.HRANov, D.HRADec, D.HRAJan, D.HRAFeb, D.HRAMar, PayMstITDeduction.Name AS Deduction " +
                                                                                                    " FROM PayETEmpITDeclaration D LEFT OUTER JOIN PayMstITDeduction ON D.DeductionID = PayMstITDeduction.ID where D.EmpID = LANRERIA_QUERY_FORMATUNIQUEID({0}) and D.Year = LANRERIA_QUERY_FORMATNUMBER({1}) "
            ));

            // Lists declaration headers for the employee IDs in {0}, a raw list placed inside IN
            // (...), so the caller builds the quoted, comma-separated text. DISTINCT on employee,
            // year and date folds a declaration's many lines into one row; lines of the same year
            // saved under different dates still produce separate rows. Sorted by employee, then
            // newest year first.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayETEmpITDeclarationList, new LANRERIAQuery(" select distinct EtEmpIT.EmpID, EtEmpIT.YEAR, EtEmpIT.Date , Emp.Name as EMPName, Emp.Code as EmpCode " +
                                                                                              " From PayEtEmpITDeclaration EtEmpIT" +
                                                                                              " LEFT OUTER JOIN PayMstEmployee Emp on Emp.ID = EtEmpIT.EmpID" +
                                                                                              " Where 1=1 AND EtEmpIT.EmpID IN ({0}) Order by EtEmpIT.EmpID, EtEmpIT.YEAR Desc "
            ));
            
            // Returns one loan with a row per installment from PayEtLoanDetail, in InstNo order,
            // header columns repeated on each; a loan with no installments gives one row with null
            // detail columns. ApprovalMessage follows the same rule as in GetMstLeaveDetailbyVid,
            // so a loan pending at level 1 reads 'Pending At Level1'. BankName comes from
            // MstReferenceBank through BankID and is null when no bank is set.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstLoanDetailbyVid, new LANRERIAQuery(" select loan.ID,loan.VDate, loan.BranchID, loan.DivisionID, loan.Prefix, loan.VNo, loan.Suffix, loan.CombinedVNo, loan.VDate, loan.EmpID, " +
                                                                                " loan.LoanID, loan.Amount, loan.Period, loan.InterestType, loan.InterestRate, loan.InterestAmount, loan.TotalAmount, loan.NoofInst," +
                                                                                " loan.Payable, loan.PayOption, loan.FirstInstallment, loan.Purpose, loan.PaidBy, loan.ChequeNo, loan.ChequeDate, loan.BankID, bank.Name as BankName," +
                                                                                " loan.ApprovedAmount, loan.ApprovalRemark, loan.loanStatus, detail.Date as detailDate, detail.Amount as detailAmount, detail.InstNo as detailInstNo,  " +

                                                                                " (Case When loan.ApprovalStatus = 1 Then 'Approved' When loan.ApprovalStatus = 3 Then 'Rejected' " +
                                                                                " Else 'Pending At Level' + Cast(ISNULL((Select Max(AuthLevel) From ETAuthorizationStatus Where DocumentID = loan.ID),0) as nvarchar(10)) End) as ApprovalMessage " +

                                                                                " from PayEtLoan loan " +
                                                                                " LEFT OUTER JOIN PayEtLoanDetail detail on detail.MasterID = loan.id " +
                                                                                " LEFT OUTER JOIN MstReferenceBank bank on bank.ID = loan.BankID " +
                                                                                " Where 1 = 1 and loan.ID = LANRERIA_QUERY_FORMATUNIQUEID({0}) " +
                                                                                " Order by detail.InstNo  "
                     ));

            // Expense-claim counterpart of GetMstLeaveList. The claimant is stored in UserID and
            // matched to PayMstEmployee.ID, so {2} is a raw list of those IDs, and a claim whose
            // UserID is not an employee ID shows null employee and posting columns. The date range
            // {0} to {1} is inclusive, and Editable, status names and ApprovalRemark follow the
            // same rules as the leave list. Newest date, then highest number, first.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtExpenseClaimList, new LANRERIAQuery(" select expense.ID, expense.VDate, expense.CombinedVNo, expense.Amount, expense.Narration, expense.ApprovalStatus, " +
                                                                                " (Case When Expense.ApprovalStatus IN(1, 3) then 0 When ISNULL((Select Max(AuthLevel) From ETAuthorizationStatus Where DocumentID = Expense.ID),0) = 1 Then 1 Else 0 End) as Editable, case expense.ApprovalStatus when 0 then 'Pending' when 1 then 'Approved' when 2 then 'OnHold'  when 3 then 'Rejected' else 'MoveBack' end as ApprovalStatusName, Branch.Name as BranchName, Division.Name as DivisionName, " +
                                                                                " Emp.CardNo, Emp.Code as EmpCode,Emp.Name EMPName, Dept.Name as DeptName, Desig.Name as DesigName, Location.Name as LocationName,Zone.Name as ZoneName, " +
                                                                                " (Select Top 1 AuthRemark from ETAuthorizationStatus Where DocumentID = expense.ID Order by RowVersion desc limit 1) as ApprovalRemark" +
                                                                                " from EtExpenseClaim expense " +
                                                                                " LEFT OUTER JOIN PayMstEmployee Emp on Emp.ID = expense.UserID" +
                                                                                " LEFT OUTER JOIN MstBranchWarehouse Branch on Branch.ID = expense .BranchID" +
                                                                                " LEFT OUTER JOIN MstDivision Division on Division.ID = expense.DivisionID" +

                                                                                " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1) " +
                                                                                " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID" +
                                                                                " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID" +
                                                                                " LEFT OUTER JOIN MstTerritory Location on Location.ID = Posting.LocationID" +
                                                                                " LEFT OUTER JOIN MstTerritory Zone on Zone.ID = Posting.ZoneID" +

                                                                                " Where 1 = 1 and expense.VDate between LANRERIA_QUERY_FORMATDATE({0}) and LANRERIA_QUERY_FORMATDATE({1}) " +
                                                                                " AND expense.UserID IN ({2}) " +
                                                                                " Order by expense.VDate desc, expense.VNo desc  "
                     ));



            // Returns one expense claim with a row per detail line, newest line RowVersion first.
            // Each line's EtVoucherDetailExtin row, joined on the detail ID, supplies ten GL
            // attribute IDs, each resolved through its own MstLedgerAttribute alias, ledger1 to
            // ledger10, and an employee link resolved to linkwithempName. The line's GLID and SLID
            // are resolved separately through MstLedger and MstSubLedger. A line without an extin
            // row still returns, with null attribute and link columns. ApprovalMessage follows the
            // leave-detail rule.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtExpenseClaimbyVid, new LANRERIAQuery(" select expense.ID, expense.UserID,expense.ExpenseType, expense.DivisionID, expense.BranchID, expense.Prefix, expense.VNo, expense.CombinedVNo,  " +
                                                                                " expense.Suffix, expense.VDate, expense.Narration, expense.Amount, expense.CurID, expense.LocalConvRate, detail.ID as detailID, detail.Amount as detailAmount, detail.InvDate, detail.InvNo, detail.Narration as detailNarration, detail.Sequence, detail.ExpenseID, " +
                                                                                " mstexp.Name as ExpName, Vdetail.GLAttribID1 as attrib1ID, ledger1.Name as attrib1Name, Vdetail.GLAttribID1 as attrib1ID, ledger1.Name as attrib1Name," +
                                                                                " Vdetail.GLAttribID2 as attrib2ID, ledger2.Name as attrib2Name," +
                                                                                " Vdetail.GLAttribID3 as attrib3ID, ledger3.Name as attrib3Name," +
                                                                                " Vdetail.GLAttribID4 as attrib4ID, ledger4.Name as attrib4Name," +
                                                                                " Vdetail.GLAttribID5 as attrib5ID, ledger5.Name as attrib5Name," +
                                                                                " Vdetail.GLAttribID6 as attrib6ID, ledger6.Name as attrib6Name," +
                                                                                " Vdetail.GLAttribID7 as attrib7ID, ledger7.Name as attrib7Name," +
                                                                                " Vdetail.GLAttribID8 as attrib8ID, ledger8.Name as attrib8Name," +
                                                                                " Vdetail.GLAttribID9 as attrib9ID, ledger9.Name as attrib9Name," +
                                                                                " Vdetail.GLAttribID10 as attrib10ID, ledger10.Name as attrib10Name," +
                                                                                " Vdetail.EmpID as linkwithempid , linkwithemp.Name as linkwithempName , detail.GLID , ledger.Name as GlidName, detail.SLID, subledger.Name as SlidName, " +
                                                                                " (Case When expense.ApprovalStatus = 1 Then 'Approved' When expense.ApprovalStatus = 3 Then 'Rejected' " +
                                                                                " Else 'Pending At Level' + Cast(ISNULL((Select Max(AuthLevel) From ETAuthorizationStatus Where DocumentID = expense.ID),0) as nvarchar(10)) End) as ApprovalMessage " +
                                                                                " from EtExpenseClaim expense " +
                                                                                " LEFT OUTER JOIN EtExpenseClaimDetail detail on detail.VID = expense.ID  LEFT OUTER JOIN EtVoucherDetailExtin Vdetail on detail.ID = Vdetail.ID" +
                                                                                " LEFT OUTER JOIN MstAdminExpenses mstexp on mstexp.ID = detail.ExpenseID" +
                                                                                " LEFT OUTER JOIN MstLedgerAttribute ledger1 on ledger1.ID = Vdetail.GLAttribID1" +
                                                                                " LEFT OUTER JOIN MstLedgerAttribute ledger2 on ledger2.ID = Vdetail.GLAttribID2" +
                                                                                " LEFT OUTER JOIN MstLedgerAttribute ledger3 on ledger3.ID = Vdetail.GLAttribID3" +
                                                                                " LEFT OUTER JOIN MstLedgerAttribute ledger4 on ledger4.ID = Vdetail.GLAttribID4" +
                                                                                " LEFT OUTER JOIN MstLedgerAttribute ledger5 on ledger5.ID = Vdetail.GLAttribID5" +
                                                                                " LEFT OUTER JOIN MstLedgerAttribute ledger6 on ledger6.ID = Vdetail.GLAttribID6" +
                                                                                " LEFT OUTER JOIN MstLedgerAttribute ledger7 on ledger7.ID = Vdetail.GLAttribID7" +
                                                                                " LEFT OUTER JOIN MstLedgerAttribute ledger8 on ledger8.ID = Vdetail.GLAttribID8" +
                                                                                " LEFT OUTER JOIN MstLedgerAttribute ledger9 on ledger9.ID = Vdetail.GLAttribID9" +
                                                                                " LEFT OUTER JOIN MstLedgerAttribute ledger10 on ledger10.ID = Vdetail.GLAttribID10" +
                                                                                " LEFT OUTER JOIN PayMstEmployee linkwithemp on linkwithemp.ID = Vdetail.EmpID" +
                                                                                " LEFT OUTER JOIN MstLedger ledger on ledger.ID = detail.GLID" +
                                                                                " LEFT OUTER JOIN MstSubLedger subledger on subledger.ID = detail.SLID" +

                                                                                " Where 1 = 1 AND expense.ID = LANRERIA_QUERY_FORMATUNIQUEID({0}) " +
                                                                                " Order by detail.RowVersion desc  "
                                            ));




            // Lists timesheets dated between {0} and {1} that have at least one line for an
            // employee in the raw list {2}. The employee, and so department and designation, come
            // from each detail line, so a sheet with lines for two listed employees returns two
            // rows. DISTINCT collapses the copies that the one-to-many joins to detail lines and
            // to ETAuthorizationStatus produce. Status names and the latest ApprovalRemark follow
            // the leave-list rules, and rows run newest date, then highest number, first.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPMEtTimeSheetList, new LANRERIAQuery(" selECT Distinct PMEtTimeSheet.ID, PMEtTimeSheet.VDate, PMEtTimeSheet.VNo, PMEtTimeSheet.CombinedVNo, " +
                                                                                                " PMEtTimeSheet.ToDate, PMEtTimeSheet.ApprovalStatus, " +
                                                                                                " case PMEtTimeSheet.ApprovalStatus when 0 then 'Pending' when 1 then 'Approved' when 2 then 'OnHold'  when 3 then 'Rejected' else 'MoveBack' end as ApprovalStatusName, Branch.Name as BranchName, Division.Name as DivisionName, Emp.CardNo, Emp.Code as EmpCode,Emp.Name EMPName, Dept.Name as DeptName, Desig.Name as DesigName, Location.Name as LocationName,Zone.Name as ZoneName, (Select Top 1 AuthRemark from ETAuthorizationStatus Where DocumentID = PMEtTimeSheet.ID Order by RowVersion desc limit 1) as ApprovalRemark " +
                                                                                                " from PMEtTimeSheet " +
                                                                                                " Left Outer Join  PMEtTimeSheetDetail On PMEtTimeSheetDetail.VID = PMEtTimeSheet.ID "+
                                                                                                " Left Outer Join  PayMstEmployee Emp On PMEtTimeSheetDetail.EmpID = Emp.ID " +
                                                                                                " LEFT OUTER JOIN MstBranchWarehouse Branch on Branch.ID = PMEtTimeSheet.BranchID" +
                                                                                                " LEFT OUTER JOIN MstDivision Division on Division.ID = PMEtTimeSheet.DivisionID" +
                                                                                                " LEFT OUTER JOIN ETAuthorizationStatus ST on ST.DocumentID = PMEtTimeSheet.ID" +

                                                                                                " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1) " +
                                                                                                " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID" +
                                                                                                " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID" +
                                                                                                " LEFT OUTER JOIN MstTerritory Location on Location.ID = Posting.LocationID" +
                                                                                                " LEFT OUTER JOIN MstTerritory Zone on Zone.ID = Posting.ZoneID" +

                                                                                                " where 1 = 1 "+
                                                                                                " AND PMEtTimeSheet.VDate between LANRERIA_QUERY_FORMATDATE({0}) and LANRERIA_QUERY_FORMATDATE({1}) " +
                                                                                                " AND PMEtTimeSheetDetail.EmpID in ({2}) "+
                                                                                                " Order by PMEtTimeSheet.VDate desc, PMEtTimeSheet.VNo desc "
                                            ));
            // Lists attribute configuration rows of Type 1013 in Sequence order, giving each ID,
            // caption and DocumentType. GetLedgerAttributeProperty reads the same Type 1013 rows
            // with every column, so both entries change together when that configuration changes.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetConAttributeConfig, new LANRERIAQuery(" select ID, Sequence , AttribCaption, DocumentType from  ConAttributeConfig where Type = 1013 order by Sequence  "));
                   
            // Lists ledger attributes whose Inactive equals 0, ordered by Sequence and then by
            // Name for ties; a null Inactive fails the equality and hides the row. These are the
            // rows that GetEtExpenseClaimbyVid and GetPMEtTimeSheetbyVid use to resolve GL
            // attribute IDs to names.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstLedgerAttribute, new LANRERIAQuery(" select ID, Name, Sequence From MstLedgerAttribute where Inactive = 0 Order by Sequence, Name "));
            
            // Lists ledgers whose Inactive equals 0 with LinkWithEmp and ten attribute columns,
            // Attribute1 to Attribute10. There is no ORDER BY, so callers sort if needed, and null
            // Inactive rows are excluded by the plain equality.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstLedger, new LANRERIAQuery(" select ID, Name, LinkWithEmp, Attribute1, Attribute2, Attribute3,Attribute4, Attribute5,Attribute6, " +
                                                                                                        " Attribute7, Attribute8, Attribute9, Attribute10 " +
                                                                                                        " From MstLedger where Inactive = 0 "
                                            ));


            // Lists active attachment categories, the MstCommon rows of MasterType 2252 with
            // Inactive equal to 0. GetEtDocumentAttachment resolves DocumentCategoryID against
            // MstCommon without any MasterType filter, so its categoryName is found for any
            // MstCommon ID, active or not.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetAttachCategory, new LANRERIAQuery(" select ID, Name from MstCommon  where MasterType = 2252 and Inactive = 0 "));
            // Lists attachments of document number {0} and object {1}, every attachment column
            // plus categoryName. {0} sits in N'...' and is matched as Unicode text, while {1} is
            // bare and must be numeric. categoryName comes from MstCommon through
            // DocumentCategoryID and is null when the category is missing, without dropping the
            // attachment.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtDocumentAttachment, new LANRERIAQuery(" select EtDocumentAttachment.*, mstcommon.Name as categoryName " +
                                                                                        " From EtDocumentAttachment  EtDocumentAttachment  " +
                                                                                        " LEFT OUTER JOIN MstCommon mstcommon on mstcommon.ID = EtDocumentAttachment.DocumentCategoryID " +
                                                                                        " where EtDocumentAttachment.docno = N'{0}' and EtDocumentAttachment.objectid = {1}  "
                                            ));

            // Returns the full employee profile for {0}. The FROM clause starts at MstCountry and
            // right-joins MstState and PayMstEmployee with nested ON clauses, which keeps every
            // employee row even when the permanent state or country is missing; the remaining
            // lookups are left joins. Current and permanent address names come from separate
            // aliases, City, State, Country and PerCity, PerState, PerCountry, and Nationality
            // resolves through MstNation. ResignTerminateType is read from
            // PayEtEmpResignTermination rows of the same employee.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstEmployee, new LANRERIAQuery(" selECT Emp.FLNomineeName, Emp.FLRelation, Emp.FLNomineeAddress, Emp.FLFatherName, Emp.FLCurrentAddress, Emp.FLPermanentAddress, Emp.FLDesignation, R.Type as ResignTerminateType, Emp.ESIDispensaryID, Emp.Remark, Emp.LeaveDate, Emp.ID, Emp.Code,Emp.CodePrefix,Emp.CodeNo, Emp.Name, Emp.CardNo, Emp.FLName, Emp.Inactive, Emp.Address1, Emp.Address2, Emp.Address3, Emp.PIN, " +
                                                                                              " Emp.MappingCode, Emp.ProfTaxApplicable, Emp.ManpowerReqLevelID, Emp.LWFApplicable, Emp.CityID, Emp.StateID, Emp.CountryID, Emp.PhoneNo, Emp.Title, Emp.CellNo, Emp.PFonFullAmount, Emp.PFonFullAmountEmployer,Emp.FaxNo, Emp.Email, Emp.PerAddress1, Emp.PerAddress2,  " +
                                                                                              " Emp.PerAddress3, Emp.PerPIN, Emp.PerCityID, Emp.PerStateID, Emp.PerCountryID,Emp.PerCellNo,Emp.PerPhoneNo,Emp.PerFax,Emp.PerEmail,Emp.ImeName, Emp.ImeRelation, Emp.ImePhoneNo, " +
                                                                                              " Emp.ImeCellNo, Emp.ImeEmail, Emp.FatherName, Emp.SpouseName, Emp.DOB, Emp.AnniversaryDate, Emp.Sex, Emp.MaritalStatus, Emp.BloodGroup, Emp.Nationality, Emp.Landlord," +
                                                                                              " Emp.Reference1, Emp.Reference2, Emp.Religion, Emp.Height, Emp.Weight, Emp.JoiningDate, Emp.ProbationPeriod, Emp.ConfirmationDate, Emp.NoticePeriod, Emp.SalaryWages, " +
                                                                                              " Emp.ESIApplicable, Emp.ESINo, Emp.ESIStartDate, Emp.PFApplicable, Emp.PFNo, Emp.CivilIDNo, Emp.PFStartDate, Emp.RationCardNo, Emp.PANNo, Emp.UANNo, " +
                                                                                              " Emp.VoterCardNo, Emp.DLNo, Emp.DLValidUpto, Emp.PassportNo, Emp.PassportValidUpto, Emp.VisaValidUpto, Emp.EmployeeImage, Emp.BankAcNo, Emp.BankName, " +
                                                                                              " Emp.Branch, Emp.SwiftCode, Emp.Sourcing, City.Name AS City, Country.Name AS Country, State.Name AS State, MstNation.Name AS Nation, " +
                                                                                              " PerCity.Name AS PerCityName, PerCountry.Name AS PerCountryName, PerState.Name AS PerState,Emp.Type,Emp.OTApplicable,Emp.PayMode, Emp.Perquisite, Emp.BankAcNo2, Emp.BankName2, Emp.Branch2, Emp.SwiftCode2  " +
                                                                                             " FROM MstCountry AS PerCountry  " +
                                                                                              " RIGHT OUTER JOIN MstState AS PerState " +
                                                                                              " RIGHT OUTER JOIN PayMstEmployee AS Emp ON PerState.ID = Emp.PerStateID ON PerCountry.ID = Emp.PerCountryID  " +
                                                                                              " LEFT OUTER JOIN MstCity AS PerCity ON Emp.PerCityID = PerCity.ID " +
                                                                                              " LEFT OUTER JOIN MstCountry AS MstNation ON Emp.Nationality = MstNation.ID " +
                                                                                              " LEFT OUTER JOIN MstCountry AS Country ON Emp.CountryID = Country.ID" +
                                                                                              " LEFT OUTER JOIN MstState AS State ON Emp.StateID = State.ID" +
                                                                                              " LEFT OUTER JOIN MstCity AS City ON Emp.CityID = City.ID" +
                                                                                              " LEFT OUTER JOIN PayEtEmpResignTermination R ON R.EmpID = (Select Top 1 EmpID From PayEtEmpResignTermination where PayEtEmpResignTermination.EmpID = Emp.ID order by VDate desc limit 1)" +
                                                                                              " Where Emp.ID= LANRERIA_QUERY_FORMATUNIQUEID({0}) "
                                            ));

            // Lists leave types applicable to employee {0} with the entitled Numbers and the SOP
            // fields SOPYears, BeforeSOP and AfterSOP, plus each leave's name from PayMstLeave.
            // GetLeaveTypeWiseSummary starts from the same PayMstEmployeeLeaveApplicable rows, so
            // a leave missing here never shows in that summary either.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayMstEmployeeLeaveApplicable, new LANRERIAQuery(" selECT leave.LeaveID, mstleave.Name as LeaveName, leave.Numbers, leave.SOPYears, leave.BeforeSOP, leave.AfterSOP " +
                                                                " From PayMstEmployeeLeaveApplicable leave LEFT OUTER JOIN PayMstLeave mstleave on mstleave.ID = leave.LeaveID Where EmpID = LANRERIA_QUERY_FORMATUNIQUEID({0}) "
                                            ));

            // Returns employee {0}'s current posting: the one whose EffectiveFrom equals the
            // latest EffectiveFrom not after now, so future-dated postings are ignored. With
            // postings from 1 January and next month, the 1 January one returns; two postings
            // sharing that date both return. Late-in and early-out rules join on
            // PayMstLateRule.MasterID, not ID. The resignation fields are scalar subqueries over
            // rows with Acceptance null or 0; SQL Server raises an error when such a subquery
            // yields more than one row, so at most one pending record per employee is assumed.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayMstEmployeePosting, new LANRERIAQuery(" selECT EmpPosting.ID, EmpPosting.EmpID, EmpPosting.EffectiveFrom, EmpPosting.ParentID, EmpPosting.DesigID, EmpPosting.DeptID, " +
                                                                " EmpPosting.DivisionID, EmpPosting.SectionID, EmpPosting.BranchID, EmpPosting.GradeID, EmpPosting.CategoryID, EmpPosting.ShiftID, EmpPosting.WeeklyOff, " +
                                                                " EmpPosting.SweeklyOff, EmpPosting.OffCompensate, EmpPosting.LateInID, EmpPosting.EarlyOutID, MstParent.Name as ParentName, " +
                                                                " MstDivision.Name AS DevisionName, Branch.Name AS BranchName, Designation.Name AS DesigName, Department.Name AS DeptName, " +
                                                                " Grade.Name AS Grade, Category.Name AS Category, PayMstShift.Name AS Shift, LateInRule.Name AS LateInRule, MstSection.Name as SectionName, " +
                                                                " EarlyOutRule.Name AS EarlyOutRule, (Select ReleivingDate From PayEtEmpResignTermination Where EmpID = EmpPosting.EmpID And ISNULL(Acceptance,0) = 0) as ReleavingDate, " +
                                                                " (Select VDate From PayEtEmpResignTermination Where EmpID = EmpPosting.EmpID And ISNULL(Acceptance,0) = 0) as TerminationApplicationDate, " +
                                                                " (Select Type From PayEtEmpResignTermination Where EmpID = EmpPosting.EmpID And ISNULL(Acceptance,0) = 0) as TerminationType, " +
                                                                " PayMstEmployee.JoiningDate ,PayMstEmployee.ProbationPeriod, PayMstEmployee.ConfirmationDate,PayMstEmployee.Type, PayMstEmployee.Name " +
                                                                " FROM PayMstEmployeePosting AS EmpPosting " +
                                                                " LEFT OUTER JOIN PayMstLateRule AS EarlyOutRule ON EmpPosting.EarlyOutID = EarlyOutRule.MasterID " +
                                                                " LEFT OUTER JOIN PayMstLateRule AS LateInRule ON EmpPosting.LateInID = LateInRule.MasterID " +
                                                                " LEFT OUTER JOIN PayMstShift ON EmpPosting.ShiftID = PayMstShift.ID " +
                                                                " LEFT OUTER JOIN PayMstCommon AS Category ON EmpPosting.CategoryID = Category.ID " +
                                                                " LEFT OUTER JOIN PayMstCommon AS Grade ON EmpPosting.GradeID = Grade.ID " +
                                                                " LEFT OUTER JOIN PayMstCommon AS Department ON EmpPosting.DeptID = Department.ID " +
                                                                " LEFT OUTER JOIN PayMstCommon AS Designation ON EmpPosting.DesigID = Designation.ID " +
                                                                " LEFT OUTER JOIN MstBranchWarehouse AS Branch ON EmpPosting.BranchID = Branch.ID " +
                                                                " LEFT OUTER JOIN MstCommon MstSection ON EmpPosting.SectionID = MstSection.ID " +
                                                                " LEFT OUTER JOIN MstDivision ON EmpPosting.DivisionID = MstDivision.ID " +
                                                                " LEFT OUTER JOIN PayMstEmployee MstParent ON EmpPosting.ParentID = MstParent.ID " +
                                                                " LEFT OUTER JOIN PayMstEmployee ON EmpPosting.EmpID = PayMstEmployee.ID " +
                                                                " Where EmpID= LANRERIA_QUERY_FORMATUNIQUEID({0}) AND EffectiveFrom = (Select Max(EffectiveFrom) From PayMstEmployeePosting "
                                                                    + " Where EmpID= LANRERIA_QUERY_FORMATUNIQUEID({0}) and EffectiveFrom <= getdate() ) "
            ));

            // Lists employee {0}'s perquisites from the latest EffectiveFrom set, one row per
            // perquisite line. Each line's PerqIndex pairs with the PayConSetup row whose Subtype
            // minus 17 equals it, so index 1 pairs with Subtype 18. Description is LANRERIAValue
            // up to the first '|': for 'Car|x', CHARINDEX gives 4 and SUBSTRING from 0 for 4
            // characters yields 'Car'. A value without '|' gives CHARINDEX 0 and so an empty
            // Description.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayMstEmployeePerquisite, new LANRERIAQuery(" select SUBSTRING(PayConSetup.LANRERIAValue, 0, CHARINDEX('|', PayConSetup.LANRERIAValue)) as Description, Amount, EffectiveFrom From PayMstEmployeePerquisite P " +
                                                                                                " Left Outer Join PayConSetup on (P.PerqIndex = (PayConSetup.Subtype - 17)) Where P.EffectiveFrom = (Select Top 1 EffectiveFrom From PayMstEmployeePerquisite Where EmpID = P.EmpID Order By EffectiveFrom Desc limit 1) " +
                                                                                                " And P.EmpID = LANRERIA_QUERY_FORMATUNIQUEID({0}) "
            ));

            // Returns one row per salary component for employee {0}, from the latest
            // PayMstEmployeeSalary row cross-joined with PayConSalaryStructure rows plus eight
            // fixed rows numbered 21 to 28. The CASE maps Seq to a column: 1 to 20 read MiscValue1
            // to MiscValue20, 21 ESIValue, 22 EmployerESI, 23 PFValue, 24 EmployerPF, 25
            // ProfTaxValue, 26 CTCValue, 27 GrossSalaryValue, 28 NetSalary, and any other Seq
            // gives 0. So a structure row with Seq 3 shows MiscValue3. An employee with no salary
            // row gets no rows at all.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayMstEmployeeSalary, new LANRERIAQuery(" select S.Description, S.Seq, P.EffectiveFrom, " +
                                                                                                " (Case S.Seq When 1 then P.MiscValue1 When 2 then P.MiscValue2 When 3 then P.MiscValue3 When 4 then P.MiscValue4 " +
                                                                                                " When 4 then P.MiscValue4 When 5 then P.MiscValue5 When 6 then P.MiscValue6 When 7 then P.MiscValue7 When 8 then P.MiscValue8 When 9 then P.MiscValue9 When 10 then P.MiscValue10 When 11 then P.MiscValue11 When 12 then P.MiscValue12 When 13 then P.MiscValue13 When 14 then P.MiscValue14 When 15 then P.MiscValue15 When 16 then P.MiscValue16 When 17 then P.MiscValue17 When 18 then P.MiscValue18 When 19 then P.MiscValue19 When 20 then P.MiscValue20 When 21 then P.ESIValue When 22 then P.EmployerESI When 23 then P.PFValue When 24 then P.EmployerPF When 25 then P.ProfTaxValue When 26 then P.CTCValue When 27 then P.GrossSalaryValue When 28 then P.NetSalary Else 0 End) as Salary " +
                                                                                                " From( " +
                                                                                                " Select Description, Seq From PayConSalaryStructure " +
                                                                                                " UNION ALL " +
                                                                                                " (Select 'ESIValue' a, 21 seq UNION Select 'EmployerESI' b, 22 seq UNION Select 'PFValue' b, 23 seq " +
                                                                                                " UNION Select 'EmployerPF' b, 24 seq UNION Select 'ProfTaxValue' b, 25 seq UNION Select 'CTCValue' b, 26 seq UNION Select 'GrossSalaryValue' b, 27 seq UNION Select 'NetSalary' b, 28 seq )" +
                                                                                                " ) as S" +
                                                                                                " CROSS JOIN(Select top 1 * from PayMstEmployeeSalary Where EmpID = LANRERIA_QUERY_FORMATUNIQUEID({0}) Order By EffectiveFrom Desc limit 1) as P Order by s.Seq "
            ));

            // Lists employee {0}'s qualifications, giving degree, passing year, institute and
            // score, in no set order. The ID goes inside the LANRERIA_QUERY_FORMATUNIQUEID marker
            // rather than quotes, and an employee with no entries returns an empty result.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayMstEmployeeQualification, new LANRERIAQuery(" select EmpID, Degree, PassingYear , Institute, Score from PayMstEmployeeQualification where EmpID = LANRERIA_QUERY_FORMATUNIQUEID({0})  "
            ));

            // Lists employee {0}'s previous employments with company, designation, place, period
            // in years and months, from and to dates, and reason for leaving, in no set order.
            // PeriodYear and PeriodMonth come back as stored, separately from FromDate and ToDate.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayMstEmployeeExperience, new LANRERIAQuery(" select EmpID, CompanyName, Designation , Place, PeriodYear, ReasonofLeaving, PeriodMonth, FromDate, ToDate from PayMstEmployeeExperience where EmpID = LANRERIA_QUERY_FORMATUNIQUEID({0})   "
            ));

            // Lists employee {0}'s nominees with address, relationship, date of birth and contact
            // details. City, state and country IDs resolve to names through left joins, so a
            // missing lookup gives a null name but keeps the nominee row.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayMstEmployeeNominee, new LANRERIAQuery(" select emp.EmpID, emp.Name, emp.Relationship , emp.Address1, emp.Address2, emp.Address3, emp.CityID, city.Name as CityName, emp.StateID, state.Name as StateName, emp.CountryID, country.Name as CountryName, emp.Pin, emp.CellNo, emp.PhoneNo, emp.Fax, emp.Email, emp.DOB " +
                                                                                                " from PayMstEmployeeNominee emp " +
                                                                                                " Left Outer Join MstCity city on city.ID = emp.CityID " +
                                                                                                " LEFT OUTER JOIN MstState state on state.ID = emp.StateID " +
                                                                                                " LEFT OUTER JOIN MstCountry country on country.ID = emp.CountryID " +
                                                                                                " where emp.EmpID = LANRERIA_QUERY_FORMATUNIQUEID({0}) "
                                                                            ));

            // Lists every city with ID, Name, Code and UnderID in no set order; there is no
            // inactive test or search term, so the full table comes back on each call. The address
            // lookups in GetMstEmployee, GetCustomerInfo and GetPayMstEmployeeNominee resolve city
            // IDs against this same MstCity table.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstCity, new LANRERIAQuery(" select ID, Name,Code, UnderID from MstCity  "));
            // Lists every state with ID, Name, Code and UnderID, unsorted and unfiltered.
            // GetMstBranchWarehouse reads StateISID from this table through a branch's StateID,
            // and the address lookups elsewhere in this method resolve state IDs here as well.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstState, new LANRERIAQuery(" select ID, Name,Code, UnderID  from MstState  "));
            // Lists every country with ID, Name and Code, unsorted and unfiltered; unlike cities
            // and states, no UnderID is returned. Nationality in GetMstEmployee and
            // GetCustomerInfo also resolves through MstCountry, so the same IDs serve both
            // addresses and nationality.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstCountry, new LANRERIAQuery(" select ID, Name,Code from MstCountry   "));

            // Builds a 30-day view, today and the 29 days before, for employee {0}, keeping only
            // days after the last day of the newest locked payroll month. With Month 3, Year 2024
            // locked, '3/1/2024' plus one month minus one day is 31 March, so only days from 1
            // April on stay; that text needs a month-first date setting, and with no lock
            // '01/01/1900' keeps all 30. DayType tests weekly off, then holiday, leave and
            // not-joined: WeeklyOff + 1 is compared with DatePart(dw), so WeeklyOff 0 is Sunday
            // under the default DATEFIRST. Shift times move onto today's date.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetWebAttendance, new LANRERIAQuery(" select Emp.ID As EmpID, Emp.Name as EmpName, DateAdd(d,DATEDIFF(d,PayMstShift.SworkTime, GETDATE()), PayMstShift.sworktime) as SworkTime,DateAdd(d,DATEDIFF(d,PayMstShift.EWorkTime, GETDATE()), PayMstShift.EWorkTime) as EWorkTime, Days.Date, " +
                                                                        " A.InTime  "+
                                                                        " , A.OutTime , ISNULL(A.Status,0) as Status, ISNULL(A.Status,0) as StatusDisp,  " +
                                                                        " (Case When Posting.WeeklyOff + 1 = DatePart(dw, Days.Date) OR Posting.SweeklyOff + 1 = DatePart(dw, Days.Date) then 'WeeklyOff' " +
                                                                        " When(Select Count(ID) From PayMstHolidays Where FromDate <= DateAdd(D, 0, DateDiff(D, 0, convert(datetime, Days.Date, 103))) And ToDate >= DateAdd(D, 0, DateDiff(D, 0, convert(datetime, Days.Date, 103)))) > 0 Then 'Holiday' " +
                                                                        " When(Select Count(ID) From PayEtLeaveDetail Where EmpID = Emp.ID And FromDate <= DateAdd(D, 0, DateDiff(D, 0, convert(datetime, Days.Date, 103))) And ToDate >= DateAdd(D, 0, DateDiff(D, 0, convert(datetime, Days.Date, 103)))) > 0 then 'OnLeave' " +
                                                                        " When Emp.JoiningDate IS NULL OR Emp.JoiningDate > DateAdd(D, 0, DateDiff(D, 0, convert(datetime, Days.Date, 103))) then 'NotJoin'  "+
                                                                        "  else 'Normal' end) as DayType, A.Mode, " +
                                                                        " (select Top 1 InTime from WbAttendance where Mode = 3 And EmpID = Emp.ID And DateAdd(D, 0, DateDiff(D, 0, convert(datetime, MarkDate, 103))) = DateAdd(D, 0, DateDiff(D, 0, convert(datetime, Days.Date, 103))) Order By InTime limit 1) as MachineInTime, " +
                                                                        " (select Top 1 OutTime from WbAttendance where Mode = 3 And EmpID = Emp.ID And DateAdd(D,0, DateDiff(D, 0, convert(datetime, MarkDate, 103))) = DateAdd(D, 0, DateDiff(D, 0, convert(datetime, Days.Date, 103))) Order By OutTime Desc limit 1) as MachineOutTime, "+
                                                                        " ISNULL(A.Location,'') + ', ' + ISNULL(A.OutLocation, '') + ', ' + ISNULL((Select Top 1 MachineID From WbAttendance Where EmpID = Emp.ID And Mode = 3 And DateAdd(D,0, DateDiff(D, 0, convert(datetime, MarkDate, 103))) = DateAdd(D, 0, DateDiff(D, 0, convert(datetime, A.MarkDate, 103))) Order By InTime limit 1), '') + ', ' + ISNULL(A.Remark, '') as Remark, " +
                                                                        " A.ApprovalRemark "+
                                                                        " From PayMstEmployee Emp"+
                                                                        " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1) " +
                                                                        " LEFT OUTER JOIN PayMstShift ON PayMstShift.ID = Posting.ShiftID "+
                                                                        " CROSS JOIN (Select GetDate() Date UNION Select DateAdd(d, -1, GetDate()) UNION Select DateAdd(d, -2, GetDate()) UNION Select DateAdd(d, -3, GetDate()) UNION Select DateAdd(d, -4, GetDate()) UNION Select DateAdd(d, -5, GetDate()) UNION Select DateAdd(d, -6, GetDate()) UNION Select DateAdd(d, -7, GetDate()) UNION Select DateAdd(d, -8, GetDate()) UNION Select DateAdd(d, -9, GetDate()) UNION Select DateAdd(d, -10, GetDate()) "+
                                                                        " UNION Select DateAdd(d, -11, GetDate()) UNION Select DateAdd(d, -12, GetDate()) UNION Select DateAdd(d, -13, GetDate()) UNION Select DateAdd(d, -14, GetDate()) UNION Select DateAdd(d, -15, GetDate()) UNION Select DateAdd(d, -16, GetDate()) UNION Select DateAdd(d, -17, GetDate()) UNION Select DateAdd(d, -18, GetDate()) UNION Select DateAdd(d, -19, GetDate()) UNION Select DateAdd(d, -20, GetDate()) "+
                                                                        " UNION Select DateAdd(d, -21, GetDate()) UNION Select DateAdd(d, -22, GetDate()) UNION Select DateAdd(d, -23, GetDate()) UNION Select DateAdd(d, -24, GetDate()) UNION Select DateAdd(d, -25, GetDate()) UNION Select DateAdd(d, -26, GetDate()) UNION Select DateAdd(d, -27, GetDate()) UNION Select DateAdd(d, -28, GetDate()) UNION Select DateAdd(d, -29, GetDate()) " +
                                                                        " ) Days" +
                                                                        " LEFT OUTER JOIN WbAttendance A ON A.ID = (Select Top 1 ID From WbAttendance Where EmpID = Emp.ID And Mode <> 3 And DateAdd(D,0, DateDiff(D, 0, convert(datetime, MarkDate, 103))) = DateAdd(D, 0, DateDiff(D, 0, convert(datetime, Days.Date, 103))) limit 1) "+
                                                                       " Where Emp.ID = LANRERIA_QUERY_FORMATUNIQUEID({0}) " +
                                                                       " And DateAdd(D,0, DateDiff(D, 0, convert(datetime, Days.Date, 103))) >  ISNULL((Select Top 1 DateAdd(d, -1, DateAdd(m, 1, Cast(Cast(Month as nvarchar) + '/' + Cast(1 as nvarchar) + '/' + Cast(Year as nvarchar) as DateTime))) From PayLockPayroll Order By Year Desc, Month Desc limit 1), '01/01/1900') "+
                                                                       " Order By Days.Date Desc ",

                                                                     " select Emp.ID As EmpID, Emp.Name as EmpName, DateAdd(d,DATEDIFF(d,PayMstShift.SworkTime, GETDATE()), PayMstShift.sworktime) as SworkTime,DateAdd(d,DATEDIFF(d,PayMstShift.EWorkTime, GETDATE()), PayMstShift.EWorkTime) as EWorkTime, Days.Date, " +
                                                                     " A.InTime  "+
                                                                     " , A.OutTime , ISNULL(A.Status,0) as Status, ISNULL(A.Status,0) as StatusDisp,  " +
                                                                     " (Case When Posting.WeeklyOff + 1 = DatePart(dw, Days.Date) OR Posting.SweeklyOff + 1 = DatePart(dw, Days.Date) then 'WeeklyOff' " +
                                                                     " When(Select Count(ID) From PayMstHolidays Where FromDate <= Date(Days.Date) And ToDate >= Date(Days.Date) ) > 0 Then 'Holiday' "+
                                                                     " When(Select Count(ID) From PayEtLeaveDetail Where EmpID = Emp.ID And FromDate <= Date(Days.Date) And ToDate >= Date(Days.Date) ) > 0 then 'OnLeave' " +
                                                                     " When Emp.JoiningDate IS NULL OR Emp.JoiningDate > Date(Days.Date) then 'NotJoin'  "+
                                                                     "  else 'Normal' end) as DayType, A.Mode, " +
                                                                     " (select InTime from WbAttendance where Mode = 3 And EmpID = Emp.ID And Date(MarkDate) = Date(Days.Date) Order By InTime limit 1) as MachineInTime, " +
                                                                     " (select OutTime from WbAttendance where Mode = 3 And EmpID = Emp.ID And Date(MarkDate) = Date(Days.Date) Order By OutTime Desc limit 1) as MachineOutTime, "+
                                                                     " ISNULL(A.Location,'') + ', ' + ISNULL(A.OutLocation, '') + ', ' + ISNULL((Select MachineID From WbAttendance Where EmpID = Emp.ID And Mode = 3 And Date(MarkDate) = Date(A.MarkDate) Order By InTime limit 1), '') + ', ' + ISNULL(A.Remark, '') as Remark, " +
                                                                     " A.ApprovalRemark "+
                                                                     " From PayMstEmployee Emp"+
                                                                     " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1) " +
                                                                     " LEFT OUTER JOIN PayMstShift ON PayMstShift.ID = Posting.ShiftID "+
                                                                     " CROSS JOIN (Select Now() Date UNION Select Date_Add(now(), interval -1 day) UNION Select Date_Add(now(), interval -2 day) UNION Select Date_Add(now(), interval -3 day) UNION Select Date_Add(now(), interval -4 day) UNION Select Date_Add(now(), interval -5 day) UNION Select Date_Add(now(), interval -6 day) UNION Select Date_Add(now(), interval -7 day) UNION Select Date_Add(now(), interval -8 day) UNION Select Date_Add(now(), interval -9 day) UNION Select Date_Add(now(), interval -10 day) "+
                                                                     " UNION Select Date_Add(now(), interval -11 day) UNION Select Date_Add(now(), interval -12 day) UNION Select Date_Add(now(), interval -13 day) UNION Select Date_Add(now(), interval -14 day) UNION Select Date_Add(now(), interval -15 day) UNION Select Date_Add(now(), interval -16 day) UNION Select Date_Add(now(), interval -17 day) UNION Select Date_Add(now(), interval -18 day) UNION Select Date_Add(now(), interval -19 day) UNION Select Date_Add(now(), interval -20 day) "+
                                                                     " UNION Select Date_Add(now(), interval -21 day) UNION Select Date_Add(now(), interval -22 day) UNION Select Date_Add(now(), interval -23 day) UNION Select Date_Add(now(), interval -24 day) UNION Select Date_Add(now(), interval -25 day) UNION Select Date_Add(now(), interval -26 day) UNION Select Date_Add(now(), interval -27 day) UNION Select Date_Add(now(), interval -28 day) UNION Select Date_Add(now(), interval -29 day) " +
                                                                     " ) Days" +
                                                                     " LEFT OUTER JOIN WbAttendance A ON A.ID = (Select ID From WbAttendance Where EmpID = Emp.ID And Mode <> 3 And Date(MarkDate) = Date(Days.Date) limit 1) "+
                                                                    " Where Emp.ID = LANRERIA_QUERY_FORMATUNIQUEID({0}) " +
                                                                    " And Date(Days.Date) >  ISNULL((Select Top 1 DateAdd(d, -1, DateAdd(m, 1, Cast(Cast(Month as nvarchar) + '/' + Cast(1 as nvarchar) + '/' + Cast(Year as nvarchar) as DateTime))) From PayLockPayroll Order By Year Desc, Month Desc limit 1), '01/01/1900') "+
                                                                    " Order By Days.Date Desc "
            ));

            // Lists active MstCommon rows of MasterType 2089 as ID and Name. GetPMEtTimeSheetbyVid
            // resolves a line's FunctionID against MstCommon under the alias MstFunction, and
            // GetActivityListForFunction takes one of these IDs as its {0}.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetFunction, new LANRERIAQuery(" select ID, Name from MstCommon  where MasterType = 2089 and Inactive = 0 "));
            // Lists active MstCommon rows of MasterType 2090 as ID and Name, with no mapping
            // filter. GetActivityListForFunction returns the same MasterType narrowed to rows
            // mapped to one function, and timesheet lines resolve ActivityID against MstCommon
            // under the alias MstActivity.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetActivity, new LANRERIAQuery(" select ID, Name from MstCommon  where MasterType = 2090 and Inactive = 0 "));

            // Next timesheet number for prefix {0}: the highest VNo with that prefix plus one, or
            // 1 when IsNull turns an empty MAX into 0. Unlike GetPayETEmpGP_TT_TourMaxVno there is
            // no VType test, so every timesheet with the prefix shares one sequence; prefix 'TS'
            // with 12 as the top number gives 13.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPMEtTimeSheetMaxVno, new LANRERIAQuery(" select IsNull(MAX(VNo),0)+1 as VNo from PMEtTimeSheet where prefix = N'{0}'  "));

            // Returns one timesheet with a row per detail line, newest line RowVersion first,
            // header columns repeated. Each line carries normal and overtime hours, schedule date,
            // employee name, function and activity names from two MstCommon aliases, and ten GL
            // attribute IDs, each resolved through its own MstLedgerAttribute alias, Attrib1 to
            // Attrib10. A sheet with no lines gives one row with null detail fields, and a missing
            // attribute leaves only that name null.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPMEtTimeSheetbyVid, new LANRERIAQuery(" select PMEtTimeSheet.ID, PMEtTimeSheet.ToDate, PMEtTimeSheet.BranchID,PMEtTimeSheet.DivisionID, " +
                                                                                                " PMEtTimeSheet.Prefix, PMEtTimeSheet.VNo, PMEtTimeSheet.Suffix, PMEtTimeSheet.CombinedVNo, PMEtTimeSheet.VDate, PMEtTimeSheet.VType, PMEtTimeSheetDetail.NormalHrs, PMEtTimeSheetDetail.OTHrs, PMEtTimeSheetDetail.SchDate, " +
                                                                                                " PMEtTimeSheetDetail.ID as DetailID, PMEtTimeSheetDetail.EmpID, PMEtTimeSheetDetail.FunctionID, PMEtTimeSheetDetail.ActivityID, MstFunction.Name as FunctionName, " +
                                                                                                " MstActivity.Name as ActivityName, PMEtTimeSheetDetail.Description, PMEtTimeSheetDetail.Time, PayMstEmployee.Name AS EmpName, PMEtTimeSheet.SupervisorID,  " +
                                                                                                " PMEtTimeSheetDetail.GLAttribID1, Attrib1.Name    AS GLAttribName1, PMEtTimeSheetDetail.GLAttribID2, Attrib2.Name AS GLAttribName2, PMEtTimeSheetDetail.GLAttribID3, Attrib3.Name AS GLAttribName3, PMEtTimeSheetDetail.GLAttribID4, Attrib4.Name AS GLAttribName4, PMEtTimeSheetDetail.GLAttribID5, Attrib5.Name AS GLAttribName5, PMEtTimeSheetDetail.GLAttribID6, Attrib6.Name AS GLAttribName6,  " +
                                                                                                " PMEtTimeSheetDetail.GLAttribID7, Attrib7.Name AS GLAttribName7,  PMEtTimeSheetDetail.GLAttribID8, Attrib8.Name AS GLAttribName8, PMEtTimeSheetDetail.GLAttribID9, Attrib9.Name AS GLAttribName9, PMEtTimeSheetDetail.GLAttribID10, Attrib10.Name AS GLAttribName10 " +
                                                                                                " from PMEtTimeSheet " +
                                                                                                " Left Outer Join  PMEtTimeSheetDetail On PMEtTimeSheetDetail.VID = PMEtTimeSheet.ID "+
                                                                                                " Left Outer Join  PayMstEmployee On PMEtTimeSheetDetail.EmpID = PayMstEmployee.ID "+
                                                                                                " LEFT OUTER JOIN MstLedgerAttribute AS Attrib1 ON PMEtTimeSheetDetail.GLAttribID1 = Attrib1.ID" +
                                                                                                 " LEFT OUTER JOIN MstLedgerAttribute AS Attrib2 ON PMEtTimeSheetDetail.GLAttribID2 = Attrib2.ID" +
                                                                                                  " LEFT OUTER JOIN MstLedgerAttribute AS Attrib3 ON PMEtTimeSheetDetail.GLAttribID3 = Attrib3.ID" +
                                                                                                  " LEFT OUTER JOIN MstLedgerAttribute AS Attrib4 ON PMEtTimeSheetDetail.GLAttribID4 = Attrib4.ID" +
                                                                                                  " LEFT OUTER JOIN MstLedgerAttribute AS Attrib5 ON PMEtTimeSheetDetail.GLAttribID5 = Attrib5.ID" +
                                                                                                  " LEFT OUTER JOIN MstLedgerAttribute AS Attrib6 ON PMEtTimeSheetDetail.GLAttribID6 = Attrib6.ID" +
                                                                                                  " LEFT OUTER JOIN MstLedgerAttribute AS Attrib7 ON PMEtTimeSheetDetail.GLAttribID7 = Attrib7.ID" +
                                                                                                  " LEFT OUTER JOIN MstLedgerAttribute AS Attrib8 ON PMEtTimeSheetDetail.GLAttribID8 = Attrib8.ID" +
                                                                                                  " LEFT OUTER JOIN MstLedgerAttribute AS Attrib9 ON PMEtTimeSheetDetail.GLAttribID9 = Attrib9.ID" +
                                                                                                  " LEFT OUTER JOIN MstLedgerAttribute AS Attrib10 ON PMEtTimeSheetDetail.GLAttribID10 = Attrib10.ID " +
                                                                                                  " LEFT OUTER JOIN MstCommon MstFunction ON MstFunction.ID = PMEtTimeSheetDetail.FunctionID " +
                                                                                                  " LEFT OUTER JOIN MstCommon MstActivity ON MstActivity.ID = PMEtTimeSheetDetail.ActivityID " +
                                                                                                  " where 1 = 1 AND PMEtTimeSheet.ID = LANRERIA_QUERY_FORMATUNIQUEID({0}) " +
                                                                                                  " Order by PMEtTimeSheetDetail.RowVersion desc  "
                                            ));
            // Reads configValue rows of configType 2 from {0}..ConfigMaster, so {0} must be a
            // database name and is written straight into the object name. Every matching row comes
            // back, and an empty result means no configuration of that type exists in that
            // database.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPasswordPolicy, new LANRERIAQuery(" select configValue from {0}..ConfigMaster where configType = 2  "));
            // Reads LANRERIAValue for Type 1, Subtype 1 of division {0} from PayConSetup. A
            // division with no such row returns an empty result, and two such rows both come back,
            // so the caller decides which to use.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetTimeSheetAttributeConfig, new LANRERIAQuery(" select LANRERIAValue from PayConSetup where Type = 1 and Subtype = 1 and DivisionID = LANRERIA_QUERY_FORMATUNIQUEID({0}) "));

            // Returns employee {0}'s code, current designation and the in and out times recorded
            // for date {1}. MarkDate is compared by plain equality, so a MarkDate carrying a time
            // of day does not match a midnight date. Each time comes from a separate Top 1 with no
            // ORDER BY, so when several rows share the date, InTime and OutTime may come from
            // different rows. An employee with no record that day still returns, with null times.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMobWbAttendance, new LANRERIAQuery(" select Emp.Code as EmployeeCode, MstDesignation.Name as DesignationName, " +
                                                                                               " (Select Top 1 InTime from WbAttendance where EmpID = Emp.ID and MarkDate = LANRERIA_QUERY_FORMATDATE({1}) limit 1) as InTime, " +
                                                                                               " (Select Top 1 OutTime from WbAttendance where EmpID = Emp.ID and MarkDate = LANRERIA_QUERY_FORMATDATE({1}) limit 1) as OutTime " +
                                                                                               " From PayMstEmployee Emp" +
                                                                                                " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1) " +
                                                                                                " Left Outer Join PayMstCommon MstDesignation on MstDesignation.ID = Posting.DesigID" +
                                                                                                " Where 1 = 1 " +
                                                                                                " and Emp.ID = LANRERIA_QUERY_FORMATUNIQUEID({0}) "
                                            ));

            // Lists active items of MasterType 2044, 2047 or 2066 that MapCommon Type 4 links to
            // {0}, item in ID1 and {0} in ID2, and whose item group user {1} may use through
            // MapUserData. The Type compared there is the integer of
            // LANRERIAUserVsAllowedMaster.ItemGroup, fixed in the text when registration runs. An
            // item without a sub-group has no group, so the user check fails and the item is left
            // out. Sorted by name.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstItemAssests, new LANRERIAQuery(" select MstItem.ID As ID ,MstItem.Name, MstItem.Code, MstItem.InventoryUnitID, MstItemUnit.Name as InventoryUnit, MstItem.MasterType " +
                                                                              " FROM MstItem " +
                                                                                " LEFT OUTER JOIN MstItemSubGroup ON MstItem.SubGroupID = MstItemSubGroup.ID " +
                                                                                " LEFT OUTER JOIN MstItemGroup ON MstItemSubGroup.GroupID = MstItemGroup.ID " +
                                                                                " LEFT OUTER JOIN MstItemUnit ON MstItem.InventoryUnitID = MstItemUnit.ID " +
                                                                                " Where 1 = 1 " +
                                                                                " And Exists(Select ID From MapCommon Where Type = 4 And ID2 = LANRERIA_QUERY_FORMATUNIQUEID({0}) and ID1 = MstItem.ID) " +
                                                                                " And Exists(Select ID From MapUserData Where UserID = LANRERIA_QUERY_FORMATUNIQUEID({1}) And Type = " + ((int)LANRERIAIntUtility.LANRERIAUserVsAllowedMaster.ItemGroup).GetHashCode() + " And MapMasterID = MstItemGroup.ID) " +
                                                                                " And ISNULL(MstItem.Inactive, 0) = 0 " +
                                                                                " And MstItem.MasterType IN(2044, 2047, 2066 ) " +
                                                                                " Order By Name  "
                                            ));

            // Next requisition number for prefix {0}, passed as a Unicode literal: MAX(VNo) for
            // the prefix plus one, or 1 for a prefix not yet used. Numbers freed by deleting the
            // highest requisition are handed out again, since only the current maximum is read;
            // deleting number 20 of 20 makes the next call return 20.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtRequisitionMaxVno, new LANRERIAQuery(" select IsNull(MAX(VNo),0)+1 as VNo from EtRequisition where prefix = N'{0}' "));

            // Requisition counterpart of GetMstLeaveList: inclusive date range {0} to {1}, a raw
            // {2} list of requester UserIDs matched to employee IDs, the same Editable rule,
            // status names and latest ApprovalRemark, newest first. Requester department,
            // designation, location and zone come from the latest posting, so they show today's
            // posting, not the one in force on the requisition date.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtRequisitionList, new LANRERIAQuery(" selECT EtRequisition.ID, EtRequisition.VDate, EtRequisition.CombinedVNo, " +
                                                                            " EtRequisition.ApprovalStatus, (Case When EtRequisition.ApprovalStatus IN(1, 3) then 0 When ISNULL((Select Max(AuthLevel) From ETAuthorizationStatus Where DocumentID = EtRequisition.ID),0) = 1 Then 1 Else 0 End) as Editable, " +
                                                                            " case EtRequisition.ApprovalStatus when 0 then 'Pending' when 1 then 'Approved' when 2 then 'OnHold'  when 3 then 'Rejected' else 'MoveBack' end as ApprovalStatusName, Branch.Name as BranchName, Division.Name as DivisionName, " +
                                                                            " Emp.CardNo, Emp.Code as EmpCode,Emp.Name EMPName, Dept.Name as DeptName, Desig.Name as DesigName, Location.Name as LocationName,Zone.Name as ZoneName, " +
                                                                            " (Select Top 1 AuthRemark from ETAuthorizationStatus Where DocumentID = EtRequisition.ID Order by RowVersion desc limit 1) as ApprovalRemark " +
                                                                            " from EtRequisition " +
                                                                            " Left Outer Join  PayMstEmployee Emp On Emp.ID = EtRequisition.UserID " +
                                                                            " LEFT OUTER JOIN MstBranchWarehouse Branch on Branch.ID = EtRequisition.BranchID" +
                                                                            " LEFT OUTER JOIN MstDivision Division on Division.ID = EtRequisition.DivisionID" +

                                                                            " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1) " +
                                                                            " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID" +
                                                                            " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID" +
                                                                            " LEFT OUTER JOIN MstTerritory Location on Location.ID = Posting.LocationID" +
                                                                            " LEFT OUTER JOIN MstTerritory Zone on Zone.ID = Posting.ZoneID" +

                                                                                " where 1 = 1 " +
                                                                                " AND EtRequisition.VDate between LANRERIA_QUERY_FORMATDATE({0}) and LANRERIA_QUERY_FORMATDATE({1})" +
                                                                                " AND EtRequisition.UserID in ({2})" +
                                                                                " Order by EtRequisition.VDate desc, EtRequisition.VNo desc " ));

            // Returns one requisition with a row per item line, giving item and unit names,
            // ItemValue and StockQty, plus the header with UserID returned as EmpID.
            // ApprovalMessage follows the leave-detail rule, so a requisition with ApprovalStatus
            // 0 and authorization rows up to level 3 reads 'Pending At Level3'. A requisition
            // without lines still gives one row with null line fields.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtRequisitionDetailbyVid, new LANRERIAQuery(" selECT EtRequisition.ID, EtRequisition.VDate, EtRequisition.Prefix, EtRequisition.VNo, EtRequisition.Suffix, EtRequisition.CombinedVNo, EtRequisition.BranchID, EtRequisition.DivisionID, EtRequisition.UserID as EmpID, EtRequisition.Narration " +
                                                                                " , EtRequisitionDetail.ID as DetailID, EtRequisitionDetail.ItemID " +
                                                                                " , MstItem.Name as ItemName " +
                                                                                " ,EtRequisitionDetail.ItemValue " +
                                                                                " ,    EtRequisitionDetail.UnitID " +
                                                                                " , MstItemUnit.Name as UnitName " +
                                                                                " , EtRequisitionDetail.StockQty," +
                                                                                " (Case When EtRequisition.ApprovalStatus = 1 Then 'Approved' When EtRequisition.ApprovalStatus = 3 Then 'Rejected' " +
                                                                                " Else 'Pending At Level' + Cast(ISNULL((Select Max(AuthLevel) From ETAuthorizationStatus Where DocumentID = EtRequisition.ID),0) as nvarchar(10)) End) as ApprovalMessage " +
                                                                                " from EtRequisition " +
                                                                                " Left Outer Join  EtRequisitionDetail On EtRequisitionDetail.VID = EtRequisition.ID " +
                                                                                " Left Outer Join  PayMstEmployee On PayMstEmployee.ID = EtRequisition.UserID" +
                                                                                " LEFT OUTER JOIN MstItem on EtRequisitionDetail.ItemID = MstItem.ID" +
                                                                                 " LEFT OUTER JOIN MstItemUnit ON EtRequisitionDetail.UnitID = MstItemUnit.ID  " +
                                                                                " where 1 = 1 AND EtRequisition.ID = LANRERIA_QUERY_FORMATUNIQUEID({0}) " ));

            // Lists authorization entries assigned to user {0} through ETAuthorizationUserDetail
            // with ST.Status 0, 2 or 4; {1} is the database holding UserMaster for the requester's
            // name. NoOfLevels comes from the ConAuthorizationMatrix band for the voucher type
            // whose AmountFrom to AmountTo contains the amount, both ends inclusive; with
            // overlapping bands the Top 1 has no ORDER BY, so the winner is not fixed. Narration
            // joins every document table on DocumentID and adds their narrations with nulls as '',
            // so only the table holding the document contributes.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetETAuthorizationStatus, new LANRERIAQuery(" select ST.ID, ST.DocumentDate, ST.DocumentNumber, ST.Amount, ST.AuthLevel, MstBranch.Name as BranchName, ST.Status, ST.AuthRemark, UM.FullName as RequestedUserName, U.RequestedUserID, MstParty.Name as PartyName, " +
                                                                                " ST.VType, ST.BranchID, ST.DivisionID, ST.BrandID, ST.DepartmentID, ST.ProjectID, ST.ClassificationCodeID, ST.PartyID, ST.DocumentID, ST.ApprovalDate, ST.ApprovalTime, (Select Top 1 NoOfLevels From ConAuthorizationMatrix Where VType = ST.VType And AmountFrom <= ST.Amount And AmountTo >= ST.Amount limit 1) as NoOfLevels,  " +
                                                                                " ISNULL(EtBillFile.Narration,'') + ISNULL(EtCBVoucherMaster.Narration,'') + ISNULL(EtChequeReceipt.Narration,'') + ISNULL(EtCostSheet.Description,'')+ ISNULL(EtDelivery.Narration,'')+ISNULL(EtGateEntry.Narration,'')+ISNULL(EtJournalVoucher.Narration,'')+ ISNULL(EtMaterialReceiptIssue.Narration,'')+ISNULL(EtOrderFile.Narration,'')+ISNULL(EtProduction.Narration,'')+ ISNULL(EtProductionOrder.Narration,'')+ISNULL(EtRequisition.Narration,'') as Narration, " +
                                                                                " ST.ItemGroupID, MstItemGroup.Name as ItemGroupName, ST.GodownID, MstGodown.Name as GodownName, EtOrderFile.RevisionNo as AmendmendRevisionNo " +
                                                                                " From ETAuthorizationStatus ST " +
                                                                                " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = ST.BranchID " +
                                                                                " LEFT OUTER JOIN MstBusinessPartner MstParty ON MstParty.ID = ST.PartyID  " +
                                                                                 " LEFT OUTER JOIN ETAuthorizationUserDetail U ON U.AuthStatusID = ST.ID  " +
                                                                                " LEFT OUTER JOIN {1}..UserMaster UM ON UM.ID = U.RequestedUserID " +
                                                                                " LEFT OUTER JOIN EtBillFile ON EtBillFile.ID = ST.DocumentID  " +
                                                                               " LEFT OUTER JOIN EtCBVoucherMaster ON EtCBVoucherMaster.ID = ST.DocumentID " +
                                                                               " LEFT OUTER JOIN EtChequeReceipt ON EtChequeReceipt.ID = ST.DocumentID " +
                                                                               " LEFT OUTER JOIN EtCostSheet ON EtCostSheet.ID = ST.DocumentID " +
                                                                               " LEFT OUTER JOIN EtDelivery ON EtDelivery.ID = ST.DocumentID  " +
                                                                               " LEFT OUTER JOIN EtGateEntry ON EtGateEntry.ID = ST.DocumentID " +
                                                                               " LEFT OUTER JOIN EtJournalVoucher ON EtJournalVoucher.ID = ST.DocumentID" +
                                                                               " LEFT OUTER JOIN EtMaterialReceiptIssue ON EtMaterialReceiptIssue.ID = ST.DocumentID" +
                                                                               " LEFT OUTER JOIN EtOrderFile ON EtOrderFile.ID = ST.DocumentID " +
                                                                               " LEFT OUTER JOIN EtProduction ON EtProduction.ID = ST.DocumentID" +
                                                                               " LEFT OUTER JOIN EtProductionOrder ON EtProductionOrder.ID = ST.DocumentID" +
                                                                               " LEFT OUTER JOIN EtRequisition ON EtRequisition.ID = ST.DocumentID" +
                                                                               " LEFT OUTER JOIN MstItemGroup ON MstItemGroup.ID = ST.ItemGroupID " +
                                                                               " LEFT OUTER JOIN MstBranchWarehouse MstGodown ON MstGodown.ID = ST.GodownID" +
                                                                               " Where 1=1 " +
                                                                               " And U.UserID = LANRERIA_QUERY_FORMATUNIQUEID({0}) " +
                                                                                " And ST.Status IN (0, 2,  4) "
                                                                    ));
            
            // Lists every item main group, all columns, by name. There is no inactive, mapping or
            // user test here, unlike the group and sub-group entries below, so every main group is
            // visible to every caller.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstItemMainGroup, new LANRERIAQuery(" select * From MstItemMainGroup order by Name  "));
            
            // Lists active item groups linked to {0} by MapCommon Type 9 and permitted to user {1}
            // by MapUserData, with the LANRERIAUserVsAllowedMaster.ItemGroup integer fixed at
            // registration. Each group gets its newest attachment of ObjectID 2014 by RowVersion,
            // giving ThumbnailImage and FileName, both null when none exists. Main group name and
            // code come through MainGroupID. Sorted by name.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstItemGroup, new LANRERIAQuery(" select MstItemGroup.ID As ID ,MstItemGroup.Name, MstItemGroup.Code, MstItemGroup.BrandID, MstItemMainGroup.Name AS MainGroupName, MstItemMainGroup.Code AS MainGroupCode, MstItemGroup.MainGroupID As MainGroupID, Attachment.ThumbnailImage, Attachment.FileName " +
                                                                            " FROM MstItemGroup " +
                                                                                " LEFT OUTER JOIN MstItemMainGroup ON MstItemGroup.MainGroupID = MstItemMainGroup.ID " +
                                                                                " LEFT OUTER JOIN EtDocumentAttachment Attachment on Attachment.ID = (Select Top 1 ID from EtDocumentAttachment where EtDocumentAttachment.DocumentID  = MstItemGroup.ID and ObjectID  = 2014 order by RowVersion desc limit 1) " +
                                                                                " Where 1 = 1 And Exists(Select ID From MapCommon Where Type = 9 And ID2 = LANRERIA_QUERY_FORMATUNIQUEID({0}) and ID1 = MstItemGroup.ID) " +
                                                                                " And Exists(Select ID From MapUserData Where UserID = LANRERIA_QUERY_FORMATUNIQUEID({1}) And Type = " + ((int)LANRERIAIntUtility.LANRERIAUserVsAllowedMaster.ItemGroup).GetHashCode() + " And MapMasterID = MstItemGroup.ID) " +
                                                                                " And ISNULL(MstItemGroup.Inactive, 0) = 0 Order By Name "
            ));
            
            // Lists active sub-groups linked to {0} by MapCommon Type 10, each with its newest
            // attachment of ObjectID 2015. User {1}'s permission is checked on the parent group,
            // with the MapUserData Type written as the literal 2014, while GetMstItemGroup
            // computes its Type from LANRERIAUserVsAllowedMaster.ItemGroup. A sub-group with no
            // parent group fails that check and is left out. Sorted by name.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstItemSubGroup, new LANRERIAQuery(" select MstItemSubGroup.ID As ID ,MstItemSubGroup.Name, MstItemSubGroup.Code, MstItemSubGroup.CategoryName, MstItemGroup.Name AS GroupName, MstItemGroup.Code AS GroupCode, MstItemSubGroup.GroupID As GroupID, Attachment.ThumbnailImage, Attachment.FileName " +
                                                                            " From  MstItemSubGroup " +
                                                                                " LEFT OUTER JOIN MstItemGroup ON MstItemSubGroup.GroupID = MstItemGroup.ID " +
                                                                                " LEFT OUTER JOIN EtDocumentAttachment Attachment on Attachment.ID = (Select Top 1 ID from EtDocumentAttachment where EtDocumentAttachment.DocumentID  = MstItemSubGroup.ID and ObjectID  = 2015 order by RowVersion desc limit 1) " +
                                                                                " Where 1 = 1 And Exists(Select ID From MapCommon Where Type = 10 And ID2 = LANRERIA_QUERY_FORMATUNIQUEID({0}) and ID1 = MstItemSubGroup.ID) " +
                                                                                " And Exists(Select ID From MapUserData Where UserID =  LANRERIA_QUERY_FORMATUNIQUEID({1}) And Type = 2014 And MapMasterID = MstItemGroup.ID) " +
                                                                                " And ISNULL(MstItemSubGroup.Inactive, 0) = 0" +
                                                                                " Order By Name   "
            ));
            
            // Item list for party {0}, restricted to items with at least one EtSecondaryStock row
            // for that party. Rate and MRP come from the newest MstRateDetail row, by
            // EffectiveFrom, naming the party or its price category, for the party's primary
            // branch or no branch, and fall back to 0. The party is cross-joined, so if {0}
            // matches no partner the list is empty. Items must be mapped to {1} by MapCommon Type
            // 4, in a group user {2} may use, active and of Category 1. SubDetCaption1 to 10 are
            // always empty strings.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstItemSecondary, new LANRERIAQuery(" select MstItem.ID As ID, MstItem.SubItem, MstItem.MappingCode, MstItem.MasterType, MstItem.SalesUnitID, MstItem.Name, MstItem.Code, MstItemSubGroup.GroupID As GroupID ,MstItemGroup.Name as GroupName, MstItem.SubGroupID As SubGroupID,MstItemSubGroup.Name As SubGroupName , MstItemUnit.Name as SalesUnit, " +
                                                                            " MstItem.Weight, MstItem.Volume, MstItem.Width, MstItem.Height, MstItem.Length,  " +
                                                                            " ISNULL((Select Top 1 Rate From MstRateDetail RD LEFT OUTER JOIN MstRate R ON R.ID = RD.MasterID Where (RD.PartyID = MstParty.ID OR PriceCatID = MstParty.PriceCategoryID) And (RD.BranchID = MstParty.PrimaryBranchID OR RD.BranchID IS NULL) And RD.ItemID = MstItem.ID Order By EffectiveFrom Desc limit 1),0) as Rate, " +
                                                                            " ISNULL((Select Top 1 MRP From MstRateDetail RD LEFT OUTER JOIN MstRate R ON R.ID = RD.MasterID Where (RD.PartyID = MstParty.ID OR PriceCatID = MstParty.PriceCategoryID) And (RD.BranchID = MstParty.PrimaryBranchID OR RD.BranchID IS NULL) And RD.ItemID = MstItem.ID Order By EffectiveFrom Desc limit 1),0) as MRP, " +
                                                                            " MstItem.PackUnitID,PackUnit.Name as PackUnitName, MstItem.GrandPackUnitID, " +
                                                                            " GPackUnit.Name as GrandPackUnitName, MstItem.PackVsStock, MstItem.GPackVsPack,MstItem.Quantity as QtyComboOption, " +
                                                                            " '' as SubDetCaption1, " +
                                                                            " '' as SubDetCaption2, " +
                                                                            " '' as SubDetCaption3, " +
                                                                            " '' as SubDetCaption4, " +
                                                                            " '' as SubDetCaption5, " +
                                                                            " '' as SubDetCaption6, " +
                                                                            " '' as SubDetCaption7, " +
                                                                            " '' as SubDetCaption8, " +
                                                                            " '' as SubDetCaption9, " +
                                                                            " '' as SubDetCaption10, " +
                                                                            " Attachment.ThumbnailImage, Attachment.FileName " +
                                                                                " FROM MstItem " +
                                                                                        " LEFT OUTER JOIN MstItemSubGroup ON MstItem.SubGroupID = MstItemSubGroup.ID  " +
                                                                                " LEFT OUTER JOIN MstItemGroup ON MstItemSubGroup.GroupID = MstItemGroup.ID " +
                                                                                " LEFT OUTER JOIN MstItemUnit ON MstItemUnit.ID = MstItem.SalesUnitID " +
                                                                                " LEFT OUTER JOIN MstItemUnit PackUnit ON PackUnit.ID = MstItem.PackUnitID" +
                                                                                " LEFT OUTER JOIN MstItemUnit GPackUnit ON GPackUnit.ID = MstItem.GrandPackUnitID " +
                                                                                " LEFT OUTER JOIN EtDocumentAttachment Attachment on Attachment.ID = (Select Top 1 ID from EtDocumentAttachment where EtDocumentAttachment.DocumentID  = MstItem.ID and ObjectID  = 2106 order by RowVersion desc ) "+
                                    " CROSS JOIN (Select ID, PriceCategoryID, PrimaryBranchID From MstBusinessPartner Where ID =  LANRERIA_QUERY_FORMATUNIQUEID({0}) ) as MstParty " +
                                                                                " Where 1=1 " +
                                                                                " And Exists (Select ID From MapCommon Where Type = 4 And ID2 = LANRERIA_QUERY_FORMATUNIQUEID({1}) " +
                                                                                " and ID1 = MstItem.ID) " +
                                                                                " And Exists (Select ID From MapUserData Where UserID = LANRERIA_QUERY_FORMATUNIQUEID({2}) " +
                                                                                " And Type = " + ((int)LANRERIAIntUtility.LANRERIAUserVsAllowedMaster.ItemGroup).GetHashCode() + " And MapMasterID = MstItemGroup.ID) " +
                                                                                " And ISNULL(MstItem.Inactive,0) = 0 " +
                                                                                " And MstItem.Category = 1 " +
                                                                                " And Exists (Select top 1 ID From EtSecondaryStock  where PartyID= LANRERIA_QUERY_FORMATUNIQUEID({0}) " +
                                                                                " and ItemID = MstItem.ID limit 1) Order By MstItem.Name "
            ));
            
            // Same item list as GetMstItemSecondary without the secondary-stock condition, with
            // the same party-based Rate and MRP and fallback to 0. SubDetCaption1 to
            // SubDetCaption10 read the AttribCaption of Type 1018 configuration at Sequence 0 to 9
            // for the item's sub-group or group, so Sequence 0 fills SubDetCaption1, and a missing
            // caption is null. Each caption is its own Top 1 with no ORDER BY, so when both
            // sub-group and group define one at the same Sequence, which is returned is not fixed.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstItem, new LANRERIAQuery(" select MstItem.ID As ID, MstItem.SubItem, MstItem.MappingCode, MstItem.MasterType, MstItem.SalesUnitID, MstItem.Name, MstItem.Code, MstItemSubGroup.GroupID As GroupID ,MstItemGroup.Name as GroupName, MstItem.SubGroupID As SubGroupID,MstItemSubGroup.Name As SubGroupName , MstItemUnit.Name as SalesUnit, " +
                                                                            " MstItem.Weight, MstItem.Volume, MstItem.Width, MstItem.Height, MstItem.Length,  " +
                                                                            " ISNULL((Select Top 1 Rate From MstRateDetail RD LEFT OUTER JOIN MstRate R ON R.ID = RD.MasterID Where (RD.PartyID = MstParty.ID OR PriceCatID = MstParty.PriceCategoryID) And (RD.BranchID = MstParty.PrimaryBranchID OR RD.BranchID IS NULL) And RD.ItemID = MstItem.ID Order By EffectiveFrom Desc limit 1),0) as Rate, " +
                                                                            " ISNULL((Select Top 1 MRP From MstRateDetail RD LEFT OUTER JOIN MstRate R ON R.ID = RD.MasterID Where (RD.PartyID = MstParty.ID OR PriceCatID = MstParty.PriceCategoryID) And (RD.BranchID = MstParty.PrimaryBranchID OR RD.BranchID IS NULL) And RD.ItemID = MstItem.ID Order By EffectiveFrom Desc limit 1),0) as MRP, " +
                                                                            " MstItem.PackUnitID,PackUnit.Name as PackUnitName, MstItem.GrandPackUnitID, " +
                                                                            " GPackUnit.Name as GrandPackUnitName, MstItem.PackVsStock, MstItem.GPackVsPack,MstItem.Quantity as QtyComboOption, " +
                                                                            " (Select Top 1 AttribCaption From ConAttributeConfig Where Type = 1018 And (GroupID = MstItemSubGroup.ID OR GroupID = MstItemGroup.ID) And Sequence = 0 limit 1) as SubDetCaption1, " +
                                                                            " (Select Top 1 AttribCaption From ConAttributeConfig Where Type = 1018 And (GroupID = MstItemSubGroup.ID OR GroupID = MstItemGroup.ID) And Sequence = 1 limit 1) as SubDetCaption2, " +
                                                                            " (Select Top 1 AttribCaption From ConAttributeConfig Where Type = 1018 And (GroupID = MstItemSubGroup.ID OR GroupID = MstItemGroup.ID) And Sequence = 2 limit 1) as SubDetCaption3, " +
                                                                            " (Select Top 1 AttribCaption From ConAttributeConfig Where Type = 1018 And (GroupID = MstItemSubGroup.ID OR GroupID = MstItemGroup.ID) And Sequence = 3 limit 1) as SubDetCaption4, " +
                                                                            " (Select Top 1 AttribCaption From ConAttributeConfig Where Type = 1018 And (GroupID = MstItemSubGroup.ID OR GroupID = MstItemGroup.ID) And Sequence = 4 limit 1) as SubDetCaption5, " +
                                                                            " (Select Top 1 AttribCaption From ConAttributeConfig Where Type = 1018 And (GroupID = MstItemSubGroup.ID OR GroupID = MstItemGroup.ID) And Sequence = 5 limit 1) as SubDetCaption6, " +
                                                                            " (Select Top 1 AttribCaption From ConAttributeConfig Where Type = 1018 And (GroupID = MstItemSubGroup.ID OR GroupID = MstItemGroup.ID) And Sequence = 6 limit 1) as SubDetCaption7, " +
                                                                            " (Select Top 1 AttribCaption From ConAttributeConfig Where Type = 1018 And (GroupID = MstItemSubGroup.ID OR GroupID = MstItemGroup.ID) And Sequence = 7 limit 1) as SubDetCaption8, " +
                                                                            " (Select Top 1 AttribCaption From ConAttributeConfig Where Type = 1018 And (GroupID = MstItemSubGroup.ID OR GroupID = MstItemGroup.ID) And Sequence = 8 limit 1) as SubDetCaption9, " +
                                                                            " (Select Top 1 AttribCaption From ConAttributeConfig Where Type = 1018 And (GroupID = MstItemSubGroup.ID OR GroupID = MstItemGroup.ID) And Sequence = 9 limit 1) as SubDetCaption10, " +
                                                                            " Attachment.ThumbnailImage, Attachment.FileName " +
                                                                                " FROM MstItem " +
                                                                                        " LEFT OUTER JOIN MstItemSubGroup ON MstItem.SubGroupID = MstItemSubGroup.ID  " +
                                                                                " LEFT OUTER JOIN MstItemGroup ON MstItemSubGroup.GroupID = MstItemGroup.ID " +
                                                                                " LEFT OUTER JOIN MstItemUnit ON MstItemUnit.ID = MstItem.SalesUnitID " +
                                                                                " LEFT OUTER JOIN MstItemUnit PackUnit ON PackUnit.ID = MstItem.PackUnitID" +
                                                                                " LEFT OUTER JOIN MstItemUnit GPackUnit ON GPackUnit.ID = MstItem.GrandPackUnitID " +
                                                                                " LEFT OUTER JOIN EtDocumentAttachment Attachment on Attachment.ID = (Select Top 1 ID from EtDocumentAttachment where EtDocumentAttachment.DocumentID  = MstItem.ID and ObjectID  = 2106 order by RowVersion desc limit 1) " +
                                    " CROSS JOIN (Select ID, PriceCategoryID, PrimaryBranchID From MstBusinessPartner Where ID =  LANRERIA_QUERY_FORMATUNIQUEID({0}) ) as MstParty " +
                                                                                " Where 1=1 " +
                                                                                " And Exists (Select ID From MapCommon Where Type = 4 And ID2 = LANRERIA_QUERY_FORMATUNIQUEID({1}) " +
                                                                                " and ID1 = MstItem.ID) " +
                                                                                " And Exists (Select ID From MapUserData Where UserID = LANRERIA_QUERY_FORMATUNIQUEID({2}) " +
                                                                                " And Type = " + ((int)LANRERIAIntUtility.LANRERIAUserVsAllowedMaster.ItemGroup).GetHashCode() + " And MapMasterID = MstItemGroup.ID) " +
                                                                                " And ISNULL(MstItem.Inactive,0) = 0 " +
                                                                                " And MstItem.Category = 1 " +
                                                                                " Order By MstItem.Name "
            ));

            // Returns a single item {3} under the same party {0}, mapping {1} and user {2} rules
            // as GetMstItem, with ItemImage and the party-based Rate and MRP falling back to 0. If
            // any of those rules fails, for example the item is inactive or not mapped to {1}, no
            // row comes back even though the item exists. Unknown party {0} also empties the
            // result through the cross join.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstItemDetailbyID, new LANRERIAQuery(" select MstItem.ID As ID ,MstItem.SubItem, MstItem.MasterType, MstItem.SalesUnitID, MstItem.Name, MstItem.Code, MstItemSubGroup.GroupID As GroupID ,MstItemGroup.Name as GroupName, MstItem.SubGroupID As SubGroupID,MstItemSubGroup.Name As SubGroupName " +
                                                                            ",ISNULL((Select Top 1 Rate From MstRateDetail RD LEFT OUTER JOIN MstRate R ON R.ID = RD.MasterID Where (RD.PartyID = MstParty.ID OR PriceCatID = MstParty.PriceCategoryID) And (RD.BranchID = MstParty.PrimaryBranchID OR RD.BranchID IS NULL) And RD.ItemID = MstItem.ID Order By EffectiveFrom Desc limit 1),0) as Rate, " +
                                                                             " ISNULL((Select Top 1 MRP From MstRateDetail RD LEFT OUTER JOIN MstRate R ON R.ID = RD.MasterID Where (RD.PartyID = MstParty.ID OR PriceCatID = MstParty.PriceCategoryID) And (RD.BranchID = MstParty.PrimaryBranchID OR RD.BranchID IS NULL) And RD.ItemID = MstItem.ID Order By EffectiveFrom Desc),0) as MRP, " +
        " MstItemUnit.Name as SalesUnit, " +
                                                                        " MstItem.Weight, MstItem.Volume, MstItem.Width, MstItem.Height, MstItem.Length, MstItem.ItemImage, " +
                                                                        " ISNULL((Select Top 1 Rate From MstRateDetail RD LEFT OUTER JOIN MstRate R ON R.ID = RD.MasterID Where (RD.PartyID = MstParty.ID OR PriceCatID = MstParty.PriceCategoryID) And (RD.BranchID = MstParty.PrimaryBranchID OR RD.BranchID IS NULL) And RD.ItemID = MstItem.ID Order By EffectiveFrom Desc limit 1),0) as Rate, " +
                                                                        " ISNULL((Select Top 1 MRP From MstRateDetail RD LEFT OUTER JOIN MstRate R ON R.ID = RD.MasterID Where (RD.PartyID = MstParty.ID OR PriceCatID = MstParty.PriceCategoryID) And (RD.BranchID = MstParty.PrimaryBranchID OR RD.BranchID IS NULL) And RD.ItemID = MstItem.ID Order By EffectiveFrom Desc limit 1),0) as MRP " +
                                                                            " FROM MstItem " +
                                                                                    " LEFT OUTER JOIN MstItemSubGroup ON MstItem.SubGroupID = MstItemSubGroup.ID " +
                                                                                    " LEFT OUTER JOIN MstItemGroup ON MstItemSubGroup.GroupID = MstItemGroup.ID " +
                                                                                    " LEFT OUTER JOIN MstItemUnit ON MstItemUnit.ID = MstItem.SalesUnitID" +
            " CROSS JOIN (Select ID, PriceCategoryID, PrimaryBranchID From MstBusinessPartner Where ID =  LANRERIA_QUERY_FORMATUNIQUEID({0}) ) as MstParty " +
                                                                                    " Where 1=1 " +
                                                                                    " And Exists (Select ID From MapCommon Where Type = 4 And ID2 = LANRERIA_QUERY_FORMATUNIQUEID({1}) " +
                                                                                    " and ID1 = MstItem.ID) " +
                                                                                    " And Exists (Select ID From MapUserData Where UserID = LANRERIA_QUERY_FORMATUNIQUEID({2}) " +
                                                                                    " And Type = " + ((int)LANRERIAIntUtility.LANRERIAUserVsAllowedMaster.ItemGroup).GetHashCode() + " And MapMasterID = MstItemGroup.ID) " +
                                                                                    " And ISNULL(MstItem.Inactive,0) = 0 " +
                                                                                    " And MstItem.Category = 1 " +
                                                                                    " AND MstItem.ID = LANRERIA_QUERY_FORMATUNIQUEID({3}) "
            ));

            // Sums perquisite claims per employee, month, year and Taxable flag for the raw
            // employee list, which sits in slot {2}, so the caller passes it third even though
            // slots {0} and {1} do not appear in the text. Sorting is by Month alone, so months of
            // different years interleave: December 2023 sorts above January 2024, and January 2023
            // sits beside January 2024. EmpCode and EMPName are null for claims whose employee is
            // missing.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayEtEmployeePerquisiteList, new LANRERIAQuery(" select  Per.EmpID, Per.Month, Per.YEAR, Per.Taxable ,SUM(Per.Amount) as Total, " +
                                                                                             " Emp.Code as EmpCode, Emp.Name EMPName " +
                                                                                             " From PayEtEmployeePerquisite Per" +
                                                                                             " LEFT OUTER JOIN PayMstEmployee Emp on Emp.ID = Per.EmpID" +
                                                                                                " Where 1 = 1 AND Per.EmpID IN ({2}) " +
                                                                                            " Group by  Per.EmpID, Per.Month, Per.YEAR, Per.Taxable," +
                                                                                            " Emp.Code, Emp.Name " +
                                                                                            " Order by Month Desc " +
                                                                                                " "
            ));

            // For date {0}, division {1} and employee {2}, lists the perquisite heads in
            // PayConSetup Type 1, Subtypes 18 to 37, as PerqIndex 1 to 20. AvailableLimit is
            // accruals dated up to {0} minus claims whose month starts on or before it; Amount is
            // the claim for the month starting exactly on {0}. Month and Year become '01/MM/YYYY'
            // read with style 103: Month 4, Year 2024 gives 1 April 2024, so Amount matches only
            // when {0} is a first of month at midnight. Each LANRERIAValue there needs a '|', or
            // the SUBSTRING length becomes -1, which SQL Server rejects.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayEtEmployeePerquisite, new LANRERIAQuery(" select Perquisite.PerqIndex, Perquisite.Description, " +
                                                                                          " ISNULL((select Sum(Amount) from PayEtEmployeePerquisiteAccrual Where EmpID = Emp.ID and PerqIndex = Perquisite.PerqIndex and VDate <= LANRERIA_QUERY_FORMATDATE({0}) ), 0) " +
                                                                                            " - ISNULL((select SUM(Amount) from PayEtEmployeePerquisite Where EmpID = Emp.ID and PerqIndex = Perquisite.PerqIndex" +
                                                                                              " AND Convert(DateTime, '01' + '/' + RIGHT('0' + Cast(Month as nvarchar(2)), 2) + '/' + Cast(Year as Nvarchar(4)), 103) <= LANRERIA_QUERY_FORMATDATE({0}) ),0) as AvailableLimit, " +
                                                                                            " ISNULL((Select SUM(Amount) from PayEtEmployeePerquisite Where EmpID = Emp.ID And PerqIndex = Perquisite.PerqIndex" +
                                                                                              " And Convert(DateTime, '01' + '/' + RIGHT('0' + Cast(Month as nvarchar(2)), 2) + '/' + Cast(Year as Nvarchar(4)), 103) = LANRERIA_QUERY_FORMATDATE({0}) ),0) as Amount" +

                                                                                            " FROM PayMstEmployee Emp" +

                                                                                             "  CROSS JOIN(Select SUBSTRING(LANRERIAValue, 1, CharIndex('|', LANRERIAValue, 1) - 1) as Description, (Subtype - 17) as PerqIndex " +
                                                                                             " FROM PayConSetup Where Type = 1 and Subtype >= 18 AND Subtype <= 37 " +
                                                                                             " AND DivisionID = LANRERIA_QUERY_FORMATUNIQUEID({1}) ) as Perquisite" +

                                                                                            " Where Emp.ID = LANRERIA_QUERY_FORMATUNIQUEID({2}) " +
                                                                                            " Order By Perquisite.PerqIndex "

            ));

            // Lists perquisite attachments of user {0} for month {1} and year {2}; month and year
            // are bare and must be plain numbers, for example 4 and 2024, not '04/2024'. Category
            // names resolve through MstCommon by DocumentCategoryID, and an attachment with no
            // category keeps a null categoryName.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtDocumentAttachmentPerquisite, new LANRERIAQuery(" select EtDocumentAttachmentPerquisite.*, mstcommon.Name as categoryName From EtDocumentAttachmentPerquisite " +
                                                                                         " EtDocumentAttachmentPerquisite   " +
                                                                                         " LEFT OUTER JOIN MstCommon mstcommon on mstcommon.ID = EtDocumentAttachmentPerquisite.DocumentCategoryID  " +
                                                                                         " where EtDocumentAttachmentPerquisite.UserID = LANRERIA_QUERY_FORMATUNIQUEID({0}) and EtDocumentAttachmentPerquisite.Month = {1} " +
                                                                                         " and EtDocumentAttachmentPerquisite.Year = {2} "
            ));

            // Lists tour vouchers of type {3}, bare and numeric, dated between {0} and {1} for the
            // raw employee list {2}, with status names, the latest ApprovalRemark and the
            // employee's current posting details. VType also splits the numbering in
            // GetPayETEmpGP_TT_TourMaxVno, so list and numbering must use the same type value.
            // There is no ORDER BY, so rows come back in no set order.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayETEmpGP_TT_TourList, new LANRERIAQuery(" selECT PayETEmpGP_TT_Tour.ID, PayETEmpGP_TT_Tour.BranchID, PayETEmpGP_TT_Tour.DivisionID, PayETEmpGP_TT_Tour.Prefix,PayETEmpGP_TT_Tour.VNo,PayETEmpGP_TT_Tour.Suffix,PayETEmpGP_TT_Tour.VDate,PayETEmpGP_TT_Tour.VType,PayETEmpGP_TT_Tour.Status,PayETEmpGP_TT_Tour.ApprovalStatus,case PayETEmpGP_TT_Tour.ApprovalStatus when 0 then 'Pending' when 1 then 'Approved' when 2 then 'OnHold'  when 3 then 'Rejected' else 'MoveBack' end as ApprovalStatusName, PayETEmpGP_TT_Tour.CombinedVNo,PayETEmpGP_TT_Tour.EMPID,PayETEmpGP_TT_Tour.PeriodFrom,PayETEmpGP_TT_Tour.PeriodTo,PayETEmpGP_TT_Tour.ApprovedBy,PayETEmpGP_TT_Tour.Reason_Issue,PayETEmpGP_TT_Tour.HRUpdate,PayETEmpGP_TT_Tour.ApprovalDate,Branch.Name as BranchName, Division.Name as DivisionName, " +
                                                                            " Emp.CardNo, Emp.Code as EmpCode,Emp.Name EMPName, Dept.Name as DeptName, Desig.Name as DesigName, Location.Name as LocationName,Zone.Name as ZoneName, " +
                                                                            " (Select Top 1 AuthRemark from ETAuthorizationStatus Where DocumentID = PayETEmpGP_TT_Tour.ID Order by RowVersion desc limit 1) as ApprovalRemark " +
                                                                            " FROM PayETEmpGP_TT_Tour " +
                                                                            " LEFT OUTER JOIN PayMstEmployee Emp on Emp.ID = PayETEmpGP_TT_Tour.EmpID" +
                                                                            " LEFT OUTER JOIN MstBranchWarehouse Branch on Branch.ID = PayETEmpGP_TT_Tour.BranchID " +
                                                                             " LEFT OUTER JOIN MstDivision Division on Division.ID = PayETEmpGP_TT_Tour.DivisionID" +

                                                                            " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1) " +
                                                                            " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID" +
                                                                            " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID" +
                                                                            " LEFT OUTER JOIN MstTerritory Location on Location.ID = Posting.LocationID" +
                                                                            " LEFT OUTER JOIN MstTerritory Zone on Zone.ID = Posting.ZoneID" +

                                                                        " where 1=1 and VType = {3} " +
                                                                        " AND PayETEmpGP_TT_Tour.VDate between LANRERIA_QUERY_FORMATDATE({0}) and LANRERIA_QUERY_FORMATDATE({1}) " +
                                                                        " AND PayETEmpGP_TT_Tour.EMPID in ({2}) "
            ));

            // Returns every column of one tour voucher by ID; the Where 1 = 1 is always true and
            // adds nothing. An unknown ID returns an empty result.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayETEmpGP_TT_Tour, new LANRERIAQuery(" selECT * FROM PayETEmpGP_TT_Tour  where 1 = 1 and ID= LANRERIA_QUERY_FORMATUNIQUEID({0}) "));
            // Next tour voucher number per prefix {0} and VType {1}, so each type numbers
            // independently under the same prefix: prefix 'T' with type 1 at 5 and type 2 at 9
            // gives 6 and 10. {1} is bare and must be numeric, and a prefix and type pair with no
            // rows returns 1.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayETEmpGP_TT_TourMaxVno, new LANRERIAQuery(" select IsNull(MAX(VNo),0)+1 as VNo from PayETEmpGP_TT_Tour where prefix = N'{0}' AND VType = {1} "));

            // Lists the 20 newest notification configurations whose AppPlatform contains {1} and
            // whose userType contains {2}. Both are substring tests, so a stored value like
            // 'web,mobile' matches either word, and an empty argument matches every non-null
            // value. Slot {0} does not appear in the text, so the platform and user type go in the
            // second and third positions.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetConNotificationConfiguration, new LANRERIAQuery(" select top 20 ID, Subject, Description, notificationdate from ConNotificationConfiguration " +
                                                                                " Where AppPlatform like '%{1}%' and userType like '%{2}%'" +
                                                                                " Order By notificationdate Desc "
             ));

            // Lists recruitment evaluations dated between {0} and {1} that reviewer {2} recorded.
            // ApprovalStatusName is 'not approve' only for 0; any other value, null included,
            // reads 'approved'. Result 1 to 4 read Selected, Rejected, OnHold and NextStage,
            // anything else an empty string; Result 1 matches RecruitResultStatus.Selected.
            // Vacancy and candidate come through VacancyID and CandidateID, and there is no ORDER
            // BY.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayEtRecruitEvaluationList, new LANRERIAQuery(" select E.ID, MstBranch.Name as BranchName, E.CombinedVNo, E.VDate, V.JobDescription as Vacancy, C.Name as Candidate, E.ApprovalStatus, case E.ApprovalStatus when 0 then 'not approve' else 'approved' end as ApprovalStatusName, " +
                                                                                " (Case E.Result When 1 Then 'Selected' When 2 Then 'Rejected' When 3 Then 'OnHold' When 4 then 'NextStage' Else '' End) as Result  " +
                                                                                " From PayEtRecruitEvaluation E " +
                                                                                " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = E.BranchID" +
                                                                                " LEFT OUTER JOIN PayEtRecruitVacancy V ON V.ID = E.VacancyID" +
                                                                                " LEFT OUTER JOIN PayEtRecruitCandidate C ON C.ID = E.CandidateID " +

                                                                                " Where 1=1 and E.VDate between LANRERIA_QUERY_FORMATDATE({0}) and LANRERIA_QUERY_FORMATDATE({1}) " +
                                                                                " AND Reviewby = LANRERIA_QUERY_FORMATUNIQUEID({2}) "
                                            ));

            // Lists active branches, MstBranchWarehouse rows of MasterType 1022, linked to {0} by
            // MapCommon Type 6 and permitted to user {1} through MapUserData with the integer of
            // LANRERIAUserVsAllowedMaster.Branch fixed at registration. StateISID and the region
            // name come from MstState and MstCommon. A branch missing either mapping row is left
            // out. Sorted by name.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstBranchWarehouse, new LANRERIAQuery(" select MstBranchWarehouse.ID As ID , MstBranchWarehouse.Name, MstBranchWarehouse.Code , MstBranchWarehouse.RegionID, MstState.ISID as StateISID, MstCommon.Name AS RegionName " +
                                                                                "   FROM MstBranchWarehouse " +
                                                                                            " LEFT OUTER JOIN MstCommon ON MstBranchWarehouse.RegionID = MstCommon.ID  " +
                                                                                            " LEFT OUTER JOIN MstState ON MstBranchWarehouse.StateID = MstState.ID  " +
                                                                                            " Where MstBranchWarehouse.MasterType=1022 " +
                                                                                " And Exists (Select ID From MapCommon Where Type = 6 And ID2 = LANRERIA_QUERY_FORMATUNIQUEID({0}) and ID1 = MstBranchWarehouse.ID) " +
                                                                                " And Exists (Select ID From MapUserData Where UserID = LANRERIA_QUERY_FORMATUNIQUEID({1}) And Type = " + ((int)LANRERIAIntUtility.LANRERIAUserVsAllowedMaster.Branch).GetHashCode() + "" +
                                                                                "  And MapMasterID = MstBranchWarehouse.ID) And ISNULL(MstBranchWarehouse.Inactive,0) = 0  Order By Name "
                                            ));


            // Returns PayConSetup values of SubType 1 for division {1}, each paired with user
            // {0}'s RecuritmentLevel from ConRecruitmentPanel, or 0 when the user is not on the
            // panel. The level is a scalar subquery, so it assumes at most one panel row per user,
            // and the same level repeats on every setup row returned.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetConRecruitmentPanel, new LANRERIAQuery(" select LANRERIAValue , ISNULL((Select RecuritmentLevel From ConRecruitmentPanel Where UserID = LANRERIA_QUERY_FORMATUNIQUEID({0})), 0) as RecruitmentLevel " +
                                                                       " From PayConSetup  Where DivisionID = LANRERIA_QUERY_FORMATUNIQUEID({1}) And SubType = 1 "
            ));

            // Lists open vacancies, Closed = 0, oldest first. Name joins the raising employee's
            // name and the job description with ' - ', so a vacancy whose RaisedBy finds no
            // employee gets a null Name, since + with null gives null, and EmpName is null as
            // well. A vacancy with a null Closed fails the equality and is not listed.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayEtRecruitVacancy, new LANRERIAQuery(" select PayEtRecruitVacancy.ID As ID , PayMstEmployee.Name + ' - '+  PayEtRecruitVacancy.JobDescription  as Name, PayMstEmployee.Name AS EmpName,PayEtRecruitVacancy.CombinedVNo,PayEtRecruitVacancy.VDate " +
                                                                                " FROM PayEtRecruitVacancy  " +
                                                                                " LEFT OUTER JOIN PayMstEmployee ON PayEtRecruitVacancy.RaisedBy = PayMstEmployee.ID  " +
                                                                                " where PayEtRecruitVacancy.Closed = 0 " +
                                                                                " Order By VDate "
                                               ));

            // Lists candidates for vacancy {0} who have no evaluation at ReviewLevel {1} minus 1;
            // {1} is bare, so the subtraction happens in SQL: {1} = 2 excludes candidates already
            // evaluated at level 1. Because the filter is NOT IN, one null CandidateID among those
            // evaluations makes the test unknown for everyone and returns no candidates. Sorted by
            // name.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayEtRecruitCandidate, new LANRERIAQuery(" select PayEtRecruitCandidate.ID As ID ,PayEtRecruitCandidate.Name, PayEtRecruitCandidate.PhoneNo, PayEtRecruitCandidate.VacancyID " +
                                                                                    " From PayEtRecruitCandidate  " +
                                                                                                " Where PayEtRecruitCandidate.VacancyID = LANRERIA_QUERY_FORMATUNIQUEID({0})  " +
                                                                                                " And PayEtRecruitCandidate.ID Not IN (Select CandidateID From PayEtRecruitEvaluation Where ReviewLevel = {1} - 1) " +
                                                                                " Order By Name"
             ));

            // Returns every column of one recruitment candidate by ID; an unknown ID gives an
            // empty result.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayEtRecruitCandidateInfo, new LANRERIAQuery(" select * From PayEtRecruitCandidate Where ID = LANRERIA_QUERY_FORMATUNIQUEID({0}) "));

            // Lists evaluation criteria, PayMstCommon rows of MasterType 2131 with a non-empty
            // Misc1, which is returned as Levels, plus the parent group's name through ParentID.
            // score is the constant 0 on every row, so a new evaluation starts with all criteria
            // unscored.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetCanEvaluationCriteria, new LANRERIAQuery(" select E.ID, E.Name, UnderGroup.Name as GroupName, E.Misc1 as Levels , 0 as score " +
                                                                                " From PayMstCommon E" +
                                                                                " LEFT OUTER JOIN PayMstCommon UnderGroup ON UnderGroup.ID = E.ParentID" +
                                                                                " Where E.MasterType = 2131 And ISNULL(E.Misc1,'') <> '' "
            ));

            // Next recruitment evaluation number for prefix {0}: MAX(VNo) plus one, or 1 when none
            // exists. All evaluations with the prefix share the sequence regardless of review
            // level, vacancy or reviewer.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayEtRecruitEvaluationMaxVno, new LANRERIAQuery(" select IsNull(MAX(VNo),0)+1 as VNo from PayEtRecruitEvaluation where prefix = N'{0}'  "));
            
            // Returns one evaluation with a row per criterion score from
            // PayEtRecruitEvaluationDetail, each criterion's name and group resolved through
            // PayMstCommon, the header repeated on every row. An evaluation with no detail rows
            // gives one row with null criterion fields.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPayEtRecruitEvaluationbyID, new LANRERIAQuery(" select eval.ID, eval.BranchID,eval.DivisionID, eval.Prefix, eval.VNo, eval.Suffix, eval.VDate, eval.Status, eval.ApprovalStatus, eval.CombinedVNo," +
                                                                                " eval.VacancyID, eval.Reviewby, eval.CandidateID, eval.Result, eval.Remark, eval.InPresence, eval.OfferedSalary,detail.ID as DetailID, detail.CritID as CriteriaID, " +
                                                                                " detail.Score as score,E.Name , UnderGroup.Name as GroupName " +
                                                                                " from PayEtRecruitEvaluation eval " +
                                                                                " LEFT OUTER JOIN PayEtRecruitEvaluationDetail detail on detail.MasterID = eval.ID" +
                                                                                " LEFT OUTER JOIN PayMstCommon E on E.ID = detail.CritID " +
                                                                                " LEFT OUTER JOIN PayMstCommon UnderGroup ON UnderGroup.ID = E.ParentID" +
                                                                                " where eval.ID = LANRERIA_QUERY_FORMATUNIQUEID({0}) "
                                            ));

            // Lists business partners of MasterType {0}, which is bare and must be numeric, with
            // ID, Name, Type and Code, unsorted and with no inactive test.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstBusinessPartner, new LANRERIAQuery(" select ID, Name, Type, Code, MasterType  from MstBusinessPartner  where MasterType = {0}  "));
                
            // Returns all columns of MstMiscellaneous rows whose type equals {0}, bare and
            // numeric, in no set order.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstMiscellaneous, new LANRERIAQuery(" select * from MstMiscellaneous  where type = {0}  "));
            
            // Lists distinct non-empty DocumentThrough values, using the text as both ID and Name,
            // sorted. Null values fail <> '' and are left out along with empty strings.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetDocumentThrough, new LANRERIAQuery(" select distinct DocumentThrough as ID, DocumentThrough  as Name from EtDocumentExtin where DocumentThrough<> '' Order by DocumentThrough "));
            
            // Next order number per prefix {0} and VType {1}: both are tested, so each order type
            // counts separately under the same prefix; prefix 'SO' with type 1 at 30 and type 2 at
            // 4 gives 31 and 5. {1} is bare and must be numeric, and an unused pair returns 1.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtOrderFileMaxVno, new LANRERIAQuery(" select IsNull(MAX(VNo),0)+1 as VNo from EtOrderFile where prefix = N'{0}'  AND VType = {1} "));
            
            // Returns the item's own ItemImage and every attachment whose DocumentID is the item,
            // as ID and ItemImage rows. UNION, not UNION ALL, drops exact duplicate rows, and the
            // order of rows is not fixed, so the item's own image is not guaranteed to come first.
            // An unknown ID returns no rows.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstItemImageByID, new LANRERIAQuery(" select ID as ID, ItemImage as ItemImage from MstItem where ID = LANRERIA_QUERY_FORMATUNIQUEID({0}) " +
                                                                                   "  UNION select DocumentID as ID, Attachment as ItemImage from EtDocumentAttachment where DocumentID = LANRERIA_QUERY_FORMATUNIQUEID({0}) "
                                               ));
            
            // Lists orders of VType {0} dated between {1} and {2}, newest RowVersion first. {3} is
            // text inserted after the date test, so it must be empty or begin with And.
            // ApprovalStatusName is 'not approve' for 0 and 'approved' for anything else, null
            // included. Party and branch names come through left joins and are null when missing.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtOrderFileList, new LANRERIAQuery(" select EtOrderFile.ID As ID , EtOrderFile.CombinedVNo, " +
                                                                                " EtOrderFile.VDate, EtOrderFile.ItemValue, MstBranchWarehouse.Name AS Branch, MstBusinessPartner.Name AS Party, EtOrderFile.OrderAmount, " +
                                                                                " EtOrderFile.ApprovalStatus, case EtOrderFile.ApprovalStatus when 0 then 'not approve' else 'approved' end as ApprovalStatusName  " +
                                                                                " From EtOrderFile  " +
                                                                                " LEFT OUTER JOIN MstBusinessPartner ON EtOrderFile.PartyID = MstBusinessPartner.ID  " +
                                                                                " LEFT OUTER JOIN MstBranchWarehouse ON EtOrderFile.BranchID = MstBranchWarehouse.ID " +
                                                                                " where 1=1" +
                                                                                " AND EtOrderFile.VType = {0} " +
                                                                                " And EtOrderFile.VDate between LANRERIA_QUERY_FORMATDATE({1}) and LANRERIA_QUERY_FORMATDATE({2}) " +
                                                                                " {3} " +
                                                                                " Order By EtOrderFile.RowVersion desc "
                                            )); 
            
            // Returns all item attributes of MasterType {0}, bare and numeric, unsorted.
            // GetEtOrderFileByID resolves SubDetAttribID1 to 10 against this same MstItemAttribute
            // table.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstItemAttribute, new LANRERIAQuery(" select * From MstItemAttribute Where MasterType = {0}  "));
            
            // Lists sub-items of every item that passes the GetMstItem rules for party {0},
            // mapping {1} and user {2}. The party cross join contributes no columns but still
            // empties the inner list when {0} matches no partner, so an unknown party returns no
            // sub-items at all. Rows come back with ID, Code, Name and ItemID, unsorted.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstItemSub, new LANRERIAQuery(" select ID, Code, Name, ItemID from MstItemSub where ItemID in (  Select MstItem.ID FROM MstItem " +
                                                                                                    " LEFT OUTER JOIN MstItemSubGroup ON MstItem.SubGroupID = MstItemSubGroup.ID " +
                                                                                                    " LEFT OUTER JOIN MstItemGroup ON MstItemSubGroup.GroupID = MstItemGroup.ID " +
                                                                                                    " LEFT OUTER JOIN MstItemUnit ON MstItemUnit.ID = MstItem.SalesUnitID " +
                                                            " CROSS JOIN(Select ID, PriceCategoryID, PrimaryBranchID From MstBusinessPartner Where ID = LANRERIA_QUERY_FORMATUNIQUEID({0})) as MstParty " +
                                                                                                    " Where 1 = 1 " +
                                                                                                    " And Exists(Select ID From MapCommon Where Type = 4 And ID2 = LANRERIA_QUERY_FORMATUNIQUEID({1}) " +
                                                                                                    " and ID1 = MstItem.ID) " +
                                                                                                    " And Exists(Select ID From MapUserData Where UserID = LANRERIA_QUERY_FORMATUNIQUEID({2}) " +
                                                                                                    " And Type = " + ((int)LANRERIAIntUtility.LANRERIAUserVsAllowedMaster.ItemGroup).GetHashCode() + " And MapMasterID = MstItemGroup.ID) " +
                                                                                                    " And ISNULL(MstItem.Inactive, 0) = 0 " +
                                                                                                    " And MstItem.Category = 1)  "
                                               ));
            
            // Returns one order with a row per item line in Sequence order; header and line share
            // many column names, so line values carry a Det suffix, as in TaxAmountDet.
            // EtDocumentDetailExtin.* and EtDocumentExtin.* add every column of those tables, so a
            // column added to either changes the result shape. The line's extin row supplies ten
            // attribute IDs, each resolved through its own MstItemAttribute alias, plus pack
            // units, rack and bin names. An order with no lines gives one row with null line
            // fields.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtOrderFileByID, new LANRERIAQuery(" selECT EtOrderFile.TaxCalculation, EtOrderFile.ExciseCalculation, EtOrderFile.DueDate, EtOrderFile.POType, EtOrderFile.Advance, EtOrderFile.RetentionPAC, EtOrderFile.RetentionFAC, EtOrderFile.RetentionOther, EtOrderFile.Progressive, EtOrderFile.AdvanceAmount, EtOrderFile.BrandID, EtOrderFile.CombinedVNo, EtOrderFile.ID," +
                                                                                " EtOrderFile.ToBranchID, EtOrderFile.PartyID,MstParty.Name As PartyName,EtOrderFile.SubPartyID,MstSubParty.Name As SubPartyName, EtOrderFile.BranchID,MstBranch.Name As BranchName, EtOrderFile.DivisionID,MstDivision.Name as DivisionName, EtOrderFile.Prefix, EtOrderFile.VNo,  " +
                                                                                " EtOrderFile.ForBranchID, EtOrderFile.OrderType, EtOrderFile.ProjectSubTypeID as SiteTypeID, EtOrderFile.AgainstWorkOrderID, EtOrderFile.OrderVersion, EtOrderFile.Suffix, EtOrderFile.VDate, EtOrderFile.RefDocNo, EtOrderFile.RefDate, EtOrderFile.GodownID, EtOrderFile.SalesmanID, EtOrderFile.AgentID, EtOrderFile.ItemValue as SalesValue, EtOrderFile.TaxableAmt, EtOrderFile.TaxID, EtOrderFile.TaxAmount,   " +
                                                                                " EtOrderFile.Surcharge, EtOrderFile.Discount1, EtOrderFile.Discount2, EtOrderFile.Misc2, EtOrderFile.Misc1, EtOrderFile.Misc3, EtOrderFile.Misc4,   " +
                                                                                " EtOrderFile.Misc5, EtOrderFile.Misc6, EtOrderFile.Misc7, EtOrderFile.Misc8, EtOrderFile.Misc9, EtOrderFile.Misc10, EtOrderFile.AssessibleValue, " +
                                                                                " EtOrderFile.BED, EtOrderFile.AED, EtOrderFile.EDU, EtOrderFile.SCess, EtOrderFile.TCS, EtOrderFile.OrderAmount, EtOrderFile.CurID,     " +
                                                                                " EtOrderFile.LocalConvRate, EtOrderFile.CurAmount, EtOrderFile.ConsolidatedConvRate, EtOrderFile.RoundOff, EtOrderFile.Narration, EtOrderFile.ServiceTax, EtOrderFile.ServiceTaxEDU, EtOrderFile.ServiceTaxSCess,    " +
                                                                                " EtOrderFile.Status as MasterStatus, EtOrderFile.ApprovalStatus as MasterApprovalStatus, EtOrderFileItems.ID AS DetailID, EtOrderFileItems.Sequence, EtOrderFileItems.ItemID, " +
                                                                                " MstItem.InventoryUnitID, MstItem.Name As ItemName,MstItemSub.Name AS SubItemName,    " +
                                                                                " EtOrderFileItems.GarProcessLoss, EtOrderFileItems.AssessableRate, EtOrderFileItems.AssessableAbatement, EtOrderFileItems.AssessableAmount, EtOrderFileItems.SubItemID, EtOrderFileItems.UPCID,MstItemUPC.Name As UPCName, EtOrderFileItems.DocQty, EtOrderFileItems.StockQty, EtOrderFileItems.GPQty, EtOrderFileItems.PackQty, EtOrderFileItems.Rate, EtOrderFileItems.ItemValue AS ItemValueDet, EtOrderFileItems.TaxableAmt AS TaxableAmtDet,  " +
                                                                                " EtOrderFileItems.CostSheetID, EtOrderFileItems.TaxID AS TaxIDDet,MstTaxDet.Name As TaxNameDet, EtOrderFileItems.TaxAmount AS TaxAmountDet, EtOrderFileItems.Surcharge AS SurchargeDet,     " +
                                                                                " EtOrderFileItems.Discount1 AS Discount1Det, EtOrderFileItems.Discount2 AS Discount2Det, EtOrderFileItems.Misc1 AS Misc1Det, " +
                                                                                " EtOrderFileItems.GarmentMeasurementRemark,   " +
                                                                                " EtOrderFileItems.Misc2 AS Misc2Det, EtOrderFileItems.Misc3 AS Misc3Det, EtOrderFileItems.Misc4 AS Misc4Det, EtOrderFileItems.Misc5 AS Misc5Det,     " +
                                                                                " EtOrderFileItems.Misc6 AS Misc6Det, EtOrderFileItems.Misc7 AS Misc7Det, EtOrderFileItems.Misc8 AS Misc8Det, EtOrderFileItems.Misc9 AS Misc9Det,     " +
                                                                                " EtOrderFileItems.Misc10 AS Misc10Det, EtOrderFileItems.AssessibleValue AS AssessibleValueDet, EtOrderFileItems.BED AS BEDDet, EtOrderFileItems.ServiceTax as ServiceTaxDet, EtOrderFileItems.ServiceTaxEDU as ServiceTaxEDUDet, EtOrderFileItems.ServiceTaxSCess as ServiceTaxSCessDet, " +
                                                                                " EtOrderFileItems.ExtraTolerencePer, EtOrderFileItems.ClientPO, EtOrderFileItems.StartDate, EtOrderFileItems.EndDate, EtOrderFileItems.AED AS AEDDet, EtOrderFileItems.EDU AS EDUDet, EtOrderFileItems.SCess AS SCessDet, EtOrderFileItems.TCS AS TCSDet, EtOrderFileItems.MRP,   " +
                                                                                " EtOrderFileItems.ClientPO_WODetID, EtOrderFileItems.RowStatus, EtOrderFileItems.ProposalNo, MstSalesTeam.Name AS SalesmanName, MstAgent.Name AS AgentName,MstTaxCode.Name AS TaxName, MstCurrency.Name AS CurName, MstItem.SubGroupID, MstItemSubGroup.Name AS SubGroupName, MstItemSubGroup.GroupID, MstItemGroup.Name AS GroupName, EtOrderFileItems.UnitID, MstItemUnit.Name as UnitName, " +
                                                                                " EtOrderFile.Description, EtOrderFile.ProjectID, EtOrderFile.StartDate as HeaderStartDate, EtOrderFile.EndDate as HeaderEndDate, EtOrderFile.SampleTypeID, EtOrderFile.Billable,EtDocumentDetailExtin.*, " +
                                                                                " Attrib1.Name AS SubDetAttribName1, Attrib2.Name AS SubDetAttribName2, Attrib3.Name AS SubDetAttribName3, Attrib4.Name AS SubDetAttribName4, Attrib5.Name AS SubDetAttribName5,  Attrib6.Name AS SubDetAttribName6, Attrib7.Name AS SubDetAttribName7, " +
                                                                                " Attrib8.Name AS SubDetAttribName8, Attrib9.Name AS SubDetAttribName9, Attrib10.Name AS SubDetAttribName10,GPackUnit.Name as GPackUnitName,PackUnit.Name as PackUnitName, EtDocumentDetailExtin.AssetID, MstRack.Name as RackName, MstBin.Name as BinName,EtDocumentExtin.*  " +
                                                                                " FROM EtOrderFile" +
                                                                                " LEFT OUTER JOIN EtOrderFileItems ON EtOrderFile.ID = EtOrderFileItems.OrderID " +
                                                                                " LEFT OUTER JOIN MstDivision ON MstDivision.ID = EtOrderFile.DivisionID" +
                                                                                " LEFT OUTER JOIN MstCurrency ON EtOrderFile.CurID = MstCurrency.ID " +
                                                                                " LEFT OUTER JOIN MstTaxCode ON EtOrderFile.TaxID = MstTaxCode.ID" +
                                                                                " LEFT OUTER JOIN MstBusinessPartner AS MstAgent ON EtOrderFile.AgentID = MstAgent.ID" +
                                                                                " LEFT OUTER JOIN MstSalesTeam ON EtOrderFile.SalesmanID = MstSalesTeam.ID  " +
                                                                                " LEFT OUTER JOIN MstBranchWarehouse AS MstBranch ON EtOrderFile.BranchID = MstBranch.ID " +
                                                                                " LEFT OUTER JOIN MstBusinessPartnerSub AS MstSubParty ON EtOrderFile.SubPartyID = MstSubParty.ID" +
                                                                                " LEFT OUTER JOIN MstBusinessPartner AS MstParty ON EtOrderFile.PartyID = MstParty.ID" +
                                                                                " LEFT OUTER JOIN MstItemUPC ON EtOrderFileItems.UPCID = MstItemUPC.ID  " +
                                                                                " LEFT OUTER JOIN MstItemSub ON EtOrderFileItems.SubItemID = MstItemSub.ID" +
                                                                                " LEFT OUTER JOIN MstItem ON MstItem.ID = EtOrderFileItems.ItemID" +
                                                                                " LEFT OUTER JOIN MstItemSubGroup ON MstItemSubGroup.ID = MstItem.SubGroupID" +
                                                                                " LEFT OUTER JOIN MstItemGroup ON MstItemSubGroup.GroupID = MstItemGroup.ID" +
                                                                                " LEFT OUTER JOIN MstTaxCode AS MstTaxDet ON MstTaxDet.ID = EtOrderFileItems.TaxID" +
                                                                                " LEFT OUTER JOIN MstItemUnit ON MstItemUnit.ID = EtOrderFileItems.UnitID  " +
                                                                                " LEFT OUTER JOIN EtDocumentDetailExtin ON EtDocumentDetailExtin.ID = EtOrderFileItems.ID" +
                                                                                " LEFT OUTER JOIN MstItemAttribute Attrib1 ON EtDocumentDetailExtin.SubDetAttribID1 = Attrib1.ID" +
                                                                                " LEFT OUTER JOIN MstItemAttribute Attrib2 ON EtDocumentDetailExtin.SubDetAttribID2 = Attrib2.ID" +
                                                                                " LEFT OUTER JOIN MstItemAttribute Attrib3 ON EtDocumentDetailExtin.SubDetAttribID3 = Attrib3.ID" +
                                                                                " LEFT OUTER JOIN MstItemAttribute Attrib4 ON EtDocumentDetailExtin.SubDetAttribID4 = Attrib4.ID" +
                                                                                " LEFT OUTER JOIN MstItemAttribute Attrib5 ON EtDocumentDetailExtin.SubDetAttribID5 = Attrib5.ID" +
                                                                                " LEFT OUTER JOIN MstItemAttribute Attrib6 ON EtDocumentDetailExtin.SubDetAttribID6 = Attrib6.ID" +
                                                                                " LEFT OUTER JOIN MstItemAttribute Attrib7 ON EtDocumentDetailExtin.SubDetAttribID7 = Attrib7.ID" +
                                                                                " LEFT OUTER JOIN MstItemAttribute Attrib8 ON EtDocumentDetailExtin.SubDetAttribID8 = Attrib8.ID" +
                                                                                " LEFT OUTER JOIN MstItemAttribute Attrib9 ON EtDocumentDetailExtin.SubDetAttribID9 = Attrib9.ID" +
                                                                                " LEFT OUTER JOIN MstItemAttribute Attrib10 ON EtDocumentDetailExtin.SubDetAttribID10 = Attrib10.ID" +
                                                                                " LEFT OUTER JOIN MstItemUnit GPackUnit ON EtDocumentDetailExtin.GPackUnitID = GPackUnit.ID" +
                                                                                " LEFT OUTER JOIN MstItemUnit PackUnit ON EtDocumentDetailExtin.PackUnitID = PackUnit.ID" +
                                                                               " LEFT OUTER JOIN MstCommon MstRack ON MstRack.ID = EtDocumentDetailExtin.RackID" +
                                                                                                    " LEFT OUTER JOIN MstCommon MstBin ON MstBin.ID = EtDocumentDetailExtin.BinID" +
                                                                                " LEFT OUTER JOIN EtDocumentExtin ON EtDocumentExtin.ID = EtOrderFile.ID" +
                                                                                " where EtOrderFile.ID = LANRERIA_QUERY_FORMATUNIQUEID({0}) " +
                                                                                " Order By EtOrderFileItems.Sequence "
                                          ));
            
            // Lists authorization rows of the fixed VType 124 assigned to user {0} with status 0,
            // 2 or 4, joined to PayEtLeave. One row per leave detail line; the employee comes from
            // the line's EmpID and posting details from that employee's latest posting. MaxLevel
            // is the matrix NoOfLevels for the band holding the voucher Amount, both ends
            // inclusive, and CurrentLevel is the entry's AuthLevel. Sorted by date then number.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetChildEmployeeForLeaveApproval, new LANRERIAQuery(" select L.ID, L.VDate, L.CombinedVNo, " +
                                                                                                        " L.VDate, L.Amount, Dept.Name as DeptName, Desig.Name as DesigName, Location.Name as LocationName,Zone.Name as ZoneName,L.BranchID, L.DivisionID, Emp.Code as EmpCode, Emp.Name EmpName, Emp.CellNo, PayMstLeave.Name as LeaveType, LD.FromDate, Ld.ToDate, LD.Period,ld.Reason, " +
                                                                                                        " ST.Status as ApprovalStatus,ST.AuthLevel as CurrentLevel,ST.AuthRemark as ApprovalRemark,(Select Top 1 NoOfLevels From ConAuthorizationMatrix Where VType = L.VType And AmountFrom <= L.Amount And AmountTo >= L.Amount limit 1) as MaxLevel " +
                                                                                                        "  From ETAuthorizationStatus ST" +
                                                                                                        "  LEFT OUTER JOIN ETAuthorizationUserDetail U ON U.AuthStatusID = ST.ID" +
                                                                                                        "  LEFT OUTER JOIN PayEtLeave L ON L.ID = ST.DocumentID" +
                                                                                                        "  LEFT OUTER JOIN PayEtLeaveDetail LD ON LD.VID = L.ID" +
                                                                                                        "  LEFT OUTER JOIN PayMstLeave ON PayMstLeave.ID = LD.LeaveID" +
                                                                                                        "  LEFT OUTER JOIN PayMstEmployee Emp ON Emp.ID = LD.EmpID" +
                                                                                                        " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1)  " +
                                                                                                    " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID" +
                                                                                                    " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID" +
                                                                                                    " LEFT OUTER JOIN MstTerritory Location on Location.ID = Posting.LocationID" +
                                                                                                    " LEFT OUTER JOIN MstTerritory Zone on Zone.ID = Posting.ZoneID" +
                                                                                                        "  Where ST.VType = 124 " +
                                                                                                        "  And U.UserID = LANRERIA_QUERY_FORMATUNIQUEID({0})  " +
                                                                                                        "  And ST.Status IN(0, 2, 4) " +
                                                                                                        "  Order by L.VDate, L.CombinedVNo"
                                                  ));
            
            // Lists authorization rows of the fixed VType 125 assigned to user {0} with status 0,
            // 2 or 4, joined to PayEtLoan and its borrower. Payable codes 0 to 3 read Monthly, Bi
            // Monthly, One Time and Quaterly, and any other code gives null; PayOption 0 reads
            // 'Deduct From Salary' and anything else, null included, 'Cash Return'. Amount is
            // TotalAmount, which also picks the matrix band for MaxLevel. Loan type comes from
            // PayMstLoanScheme. Sorted by date, number, then ID.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetChildEmployeeForLoanApproval, new LANRERIAQuery(" select L.ID, L.VDate, L.VNo, L.CombinedVNo, L.VDate, Type.Name as LoanType, L.BranchID," +
                                                                                                        " Dept.Name as DeptName, Desig.Name as DesigName, Location.Name as LocationName,Zone.Name as ZoneName, L.DivisionID,Emp.Code as EmpCode, " +
                                                                                                        " Emp.Name as EmpName, Emp.CellNo, L.TotalAmount as Amount, L.Period as Period, L.FirstInstallment as FirstInstallment, case L.Payable " +
                                                                                                        "	 When 0 Then 'Monthly' When 1 Then 'Bi Monthly' When 2 Then 'One Time' When 3 Then 'Quaterly' End as Payable, " +
                                                                                                        "  Case L.PayOption When 0 Then 'Deduct From Salary' Else 'Cash Return' End As PayOption,  L.Purpose as Purpose, ST.Status as ApprovalStatus, ST.AuthLevel as CurrentLevel, ST.AuthRemark as ApprovalRemark, " +
                                                                                                        " (Select Top 1 NoOfLevels From ConAuthorizationMatrix Where VType = L.VType And AmountFrom <= L.TotalAmount And AmountTo >= L.TotalAmount limit 1) as MaxLevel" +
                                                                                                        " From ETAuthorizationStatus ST" +
                                                                                                        " LEFT OUTER JOIN ETAuthorizationUserDetail U ON U.AuthStatusID = ST.ID" +
                                                                                                        " LEFT OUTER JOIN PayEtLoan L ON L.ID = ST.DocumentID " +
                                                                                                        " LEFT OUTER JOIN PayMstEmployee Emp ON Emp.ID = L.EmpID" +
                                                                                                        " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1)  " +
                                                                                                    " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID" +
                                                                                                    " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID" +
                                                                                                    " LEFT OUTER JOIN MstTerritory Location on Location.ID = Posting.LocationID" +
                                                                                                    " LEFT OUTER JOIN MstTerritory Zone on Zone.ID = Posting.ZoneID" +
                                                                                                        " LEFT OUTER JOIN PayMstLoanScheme Type on Type.ID = L.LoanID " +
                                                                                                        " Where ST.VType = 125 " +
                                                                                                        " And U.UserID = LANRERIA_QUERY_FORMATUNIQUEID({0}) " +
                                                                                                        " And ST.Status IN(0, 2, 4) " +
                                                                                                        " Order By L.VDate, L.CombinedVNo, L.ID"
                                                ));

            // Lists authorization rows of the fixed VType 193 for user {0} with status 0, 2 or 4,
            // joined to EtRequisition, one row per requisition line in line Sequence. Amount is
            // the header ItemValue, so it repeats on every line and must not be summed across
            // lines: a two-line requisition of 500 shows 500 twice. MaxLevel uses the band holding
            // ItemValue. The requester appears as both EmpName and RequestedBy.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetChildEmployeeForAssetApproval, new LANRERIAQuery(" select R.ID,Emp.Code as EmpCode, Emp.Name as EmpName, Emp.CellNo,Dept.Name as DeptName, Desig.Name as DesigName, Location.Name as LocationName,Zone.Name as ZoneName, R.BranchID, R.DivisionID, MstBranch.Name as BranchName, R.CombinedVNo, R.VDate, Emp.Name as RequestedBy, " +
                                                                                " ST.Status as ApprovalStatus, MstItem.Name as ItemName, MstItemUnit.Name as UnitName, RD.StockQty as Qty, R.ItemValue as Amount," +
                                                                                " ST.AuthLevel as CurrentLevel,ST.AuthRemark as ApprovalRemark, (Select Top 1 NoOfLevels From ConAuthorizationMatrix Where VType = R.VType And AmountFrom <= R.ItemValue And AmountTo >= R.ItemValue limit 1) as MaxLevel" +
                                                                                " From ETAuthorizationStatus ST" +
                                                                                " LEFT OUTER JOIN ETAuthorizationUserDetail U ON U.AuthStatusID = ST.ID" +
                                                                                " LEFT OUTER JOIN EtRequisition R ON R.ID = ST.DocumentID" +
                                                                                " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = R.BranchID " +
                                                                                " LEFT OUTER JOIN PayMstEmployee Emp ON Emp.ID = R.UserID" +
                                                                                " LEFT OUTER JOIN EtRequisitionDetail RD ON RD.VID = R.ID" +
                                                                                " LEFT OUTER JOIN MstItem ON MstItem.ID = RD.ItemID" +
                                                                                " LEFT OUTER JOIN MstItemUnit ON MstItemUnit.ID = RD.UnitID" +
                                                                                " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1)  " +
                                                                                                    " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID" +
                                                                                                    " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID" +
                                                                                                    " LEFT OUTER JOIN MstTerritory Location on Location.ID = Posting.LocationID" +
                                                                                                    " LEFT OUTER JOIN MstTerritory Zone on Zone.ID = Posting.ZoneID" +
                                                                                " Where ST.VType = 193 " +
                                                                                " And U.UserID = LANRERIA_QUERY_FORMATUNIQUEID({0}) " +
                                                                                " And ST.Status IN(0, 2, 4) " +
                                                                                " Order By R.VDate, R.CombinedVNo, R.ID, RD.Sequence"
                                                   ));

            // Lists authorization rows of the fixed VType 123 for user {0} with status 0, 2 or 4,
            // joined to EtExpenseClaim and its lines in Sequence order. Amount is the claim total
            // repeated on every line, while DetailAmount is the line's own amount: lines of 300
            // and 200 show Amount 500 on both. MaxLevel uses the band holding the total. The
            // claimant is the employee matched to the claim's UserID, shown as both EmpName and
            // Claiment.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetChildEmployeeForExpenseClaimApproval, new LANRERIAQuery(" select C.ID, Emp.Code as EmpCode, Emp.Name as EmpName, Emp.CellNo, C.BranchID, C.DivisionID,Dept.Name as DeptName, Desig.Name as DesigName, Location.Name as LocationName,Zone.Name as ZoneName, MstBranch.Name as BranchName, C.CombinedVNo, C.VDate, C.Amount," +
                                                                                        " ST.Status as ApprovalStatus, Emp.Name as Claiment, MstAdminExpenses.Name as ExpenseHead, CD.Amount as DetailAmount, CD.InvDate, cd.InvNo, CD.Narration, ST.AuthLevel as CurrentLevel, ST.AuthRemark as ApprovalRemark," +
                                                                                        " (Select Top 1 NoOfLevels From ConAuthorizationMatrix Where VType = C.VType And AmountFrom <= C.Amount And AmountTo >= C.Amount limit 1) as MaxLevel " +
                                                                                        "  From ETAuthorizationStatus ST" +
                                                                                        "  LEFT OUTER JOIN ETAuthorizationUserDetail U ON U.AuthStatusID = ST.ID" +
                                                                                        "  LEFT OUTER JOIN EtExpenseClaim C ON C.ID = ST.DocumentID" +
                                                                                        "  LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = C.BranchID " +
                                                                                        "  LEFT OUTER JOIN PayMstEmployee Emp ON Emp.ID = C.UserID" +
                                                                                        "  LEFT OUTER JOIN EtExpenseClaimDetail CD ON CD.VID = C.ID" +
                                                                                        "  LEFT OUTER JOIN MstAdminExpenses ON MstAdminExpenses.ID = CD.ExpenseID" +
                                                                                        " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1)  " +
                                                                                                    " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID" +
                                                                                                    " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID" +
                                                                                                    " LEFT OUTER JOIN MstTerritory Location on Location.ID = Posting.LocationID" +
                                                                                                    " LEFT OUTER JOIN MstTerritory Zone on Zone.ID = Posting.ZoneID" +
                                                                                        "  Where ST.VType = 123 " +
                                                                                        "  And U.UserID = LANRERIA_QUERY_FORMATUNIQUEID({0})  " +
                                                                                        "  And ST.Status IN(0, 2, 4) " +
                                                                                        "  Order By C.VDate, C.CombinedVNo, C.ID, CD.Sequence"
                                                      ));

            // Returns every column of ConMobileConfig for division {0}; a division with no row
            // returns nothing, and several rows all come back.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetConMobileConfig, new LANRERIAQuery(" select * From ConMobileConfig Where DivisionID  =  LANRERIA_QUERY_FORMATUNIQUEID({0}) "));

            // The stored text is only slot {0}, so whatever the caller passes is run as the entire
            // statement.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMiscQuery, new LANRERIAQuery(" {0} "));

            // Lists distinct territories of partners served by the sales team member linked to
            // {0}. One MapCommon row of Type 30 with ID1 = {0} is chosen by Top 1 with no ORDER
            // BY, and its ID2 must equal the partner's SalesmanID. With several mappings, which
            // one is used is not fixed; with none, ID2 is null, the comparison fails and no rows
            // return. Partners without a territory are dropped by T.ID is not null. Sorted by
            // name.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetTerritaryList, new LANRERIAQuery(" select Distinct T.ID, T.Name " +
                                                                            " from MstBusinessPartner BP " +
                                                                            " Left Outer Join MstTerritory T on T.ID = BP.TerritoryID " +
                                                                            " Left Outer Join MapCommon on MapCommon.ID = (Select Top 1 ID from MapCommon Where Type = 30 and ID1 =  LANRERIA_QUERY_FORMATUNIQUEID({0}) limit 1 ) " +
                                                                            " Where T.ID is not null " +
                                                                            " and BP.SalesmanID = MapCommon.ID2 " +
                                                                            " Order by T.Name "
            ));
            
            // Lists distinct partners in territory {1} whose SalesmanID equals ID2 of the one Type
            // 30 MapCommon row picked for {0}, under the same Top 1 rule as GetTerritaryList,
            // sorted by name. A missing mapping leaves ID2 null and returns nothing.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPartyForTerritary, new LANRERIAQuery(" select Distinct BP.ID, BP.Name " +
                                                                            " from MstBusinessPartner BP" +
                                                                            " Left Outer Join MapCommon on MapCommon.ID = (Select Top 1 ID from MapCommon Where Type = 30 and ID1 = LANRERIA_QUERY_FORMATUNIQUEID({0}) limit 1 ) " +
                                                                            " Where BP.TerritoryID = LANRERIA_QUERY_FORMATUNIQUEID({1}) " +
                                                                            " and MapCommon.ID2 = BP.SalesmanID Order by BP.Name "
            ));


            // Lists active employees that the caller's {1} condition selects, with branch,
            // division and location from the latest posting. {0} is text before SELECT, {1} text
            // before ORDER BY that must begin with And or be empty, and {2} the database holding
            // ObjectMaster. Attendance, Assest and GPSTracking each read UI + '|' + StringID of a
            // fixed ObjectMaster row, 4229, 4350 and 4358, and repeat that same value on every
            // employee row. The exclusions match GetAllEmployees.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetSubordinateInfoList, new LANRERIAQuery(" {0} Select Emp.ID as EmpID, Emp.Code as EmpCode, Emp.Name as EmpName, MstBranch.Name as BranchName, MstDivision.Name as DivisionName, P.BranchID, P.DivisionID, MstLocation.Name as LocationName, " +
                                                                                            " (select UI + '|' + StringID  from {2}..ObjectMaster where ID = 4229 ) as Attendance, " +
                                                                                            " (select UI + '|' + StringID from {2}..ObjectMaster where ID = 4350 ) as Assest, " +
                                                                                            " (select UI + '|' + StringID from {2}..ObjectMaster where ID = 4358 ) as GPSTracking " +
                                                                                            " From PayMstEmployee Emp" +
                                                                                            " LEFT OUTER JOIN PayMstEmployeePosting P ON P.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1)" +
                                                                                            " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = P.BranchID" +
                                                                                            " LEFT OUTER JOIN MstDivision ON MstDivision.ID = P.DivisionID " +
                                                                                            " LEFT OUTER JOIN MstTerritory MstLocation ON MstLocation.ID = P.LocationID" +
                                                                                            " Where Emp.ID Not IN(Select EmpID From PayEtEmpFullandFinal Where StopInFinance = 1) " +
                                                                                            " And ISNULL(Emp.Inactive,0) = 0 " +
                                                                                            " And ISNULL(Emp.PayMode,0) <> 5 " +
                                                                                            " {1} Order by Emp.Name  "));

            // Reads the filter definitions of object {1} from {0}..RptDataFilterMaster, {0} being
            // a database name: control, operator, multi-select flag, criterion, parameter name,
            // caption, combo items and default value per filter. Rows come in no set order even
            // though Sequence is returned, so callers sort on it themselves.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetRptDataFilterMaster, new LANRERIAQuery(" selECT  ControlName, Operator, FltName, AllowMultiSelect, FltCriterion, FilterFieldName " +
                                                                                    " , Sequence, ParamName, Caption, ReportNameDescription, ComboItems, DefaultValue " +
                                                                                    " FROM      {0}..RptDataFilterMaster " +
                                                                                    " WHERE     ObjectID = {1} "));

            // Like GetMiscQuery, the text is only slot {0}, so the caller's text is the whole
            // statement; GetChart2Data to GetChart4Data are registered the same way under their
            // own keys.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetChart1Data, new LANRERIAQuery(" {0} "));

            // Whole statement comes from slot {0}, exactly as for GetChart1Data.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetChart2Data, new LANRERIAQuery(" {0} "));

            // Slot {0} alone forms the statement, as in the other chart entries.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetChart3Data, new LANRERIAQuery(" {0} "));

            // The last chart entry; its text is again only slot {0}.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetChart4Data, new LANRERIAQuery(" {0} "));

            // Returns the list-view definition of Type {0} with ListViewType 1, one row per column
            // in column Sequence order. View-level parts, the select, from, where and order
            // clauses and the search and transfer columns, repeat on every row, so a caller reads
            // them from the first row; a view with no columns still gives one row with null column
            // fields.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetConUIListView, new LANRERIAQuery(" select L.IDColumn, L.AllColumn, L.SelectClause, L.FromClause, L.WhereClause, L.OrderByClause,L.SearchColumn, L.TransferColumn, L.IsCompDB, L.TableName, L.IsFreezed, C.Caption, C.Name as ColName, C.DecimalDigits, C.Type, C.Width " +
                                                                                " From ConUIListView " +
                                                                                " L " +
                                                                                " LEFT OUTER JOIN ConUIListViewColumn C ON C.ListViewID = L.ID " +
                                                                                " where L.Type = {0} And L.ListViewType = 1 " +
                                                                                " Order By C.Sequence "
           ));

            // Lists report definitions of object {0}, bare and numeric, with IsDefault, headings
            // and Type. Inactive must equal 0, so rows with a null Inactive are left out; no ORDER
            // BY is given.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetRptDataReportMaster, new LANRERIAQuery(" select ID, ObjectID, ObjectName, ReportName,IsDefault, Heading, SubHeading, Type  " +
                                                                                " from RptDataReportMaster " +
                                                                                " where ObjectID = {0} And Inactive = 0 "
            ));
          
            // Lists saved views belonging to any report of object {0}, sorted by view name.
            // GetRptDataViewDetailByRptID reads ViewDetail from the same WebRptDataViewDetail
            // table by the ID returned here.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetRptDataViewDetail, new LANRERIAQuery(" select ID, ReportID, ViewName  from WebRptDataViewDetail " +
                                                                                                  " Where ReportID in (select ID from RptDataReportMaster where ObjectID = {0}) " +
                                                                                                  " Order by ViewName "));

            // Lists GPS points of employee {0} on date {1}, newest RowVersion first, skipping rows
            // with a null or zero longitude or latitude. VDate is cut to its day with DateAdd(D,
            // 0, DateDiff(D, 0, ...)) so points at any time of day match, provided {1} itself is a
            // midnight date. The second text uses Date(VDate) for the same cut.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtGPSData, new LANRERIAQuery(" select VDate, Longitude, Latitude, Location, PartyID, SubPartyID, DeviceID, ProjectID, SiteID, EmpID " +
                                                                            " from EtGPSData  " +
                                                                            " where isnull(Longitude,0)<>0 and isnull(Latitude,0)<>0 and EmpID = LANRERIA_QUERY_FORMATUNIQUEID({0}) and DateAdd(D,0,DateDiff(D,0,convert(datetime,VDate,103))) = LANRERIA_QUERY_FORMATDATE({1}) " +
                                                                            " Order by RowVersion desc ",

                                                                            " select VDate, Longitude, Latitude, Location, PartyID, SubPartyID, DeviceID, ProjectID, SiteID, EmpID " +
                                                                            " from EtGPSData  " +
                                                                            " where isnull(Longitude,0)<>0 and isnull(Latitude,0)<>0 and EmpID = LANRERIA_QUERY_FORMATUNIQUEID({0}) and Date(VDate) = LANRERIA_QUERY_FORMATDATE({1}) " +
                                                                            " Order by RowVersion desc "));

            // Returns ViewDetail of one saved report view by its ID; an unknown ID gives no rows.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetRptDataViewDetailByRptID, new LANRERIAQuery(" select  ViewDetail  from WebRptDataViewDetail " +
                                                                                                                     " Where ID = LANRERIA_QUERY_FORMATUNIQUEID({0}) "));

            // Reads ConfigValue of configtype 6 from configmaster with no database prefix, unlike
            // GetPasswordPolicy, which reads {0}..ConfigMaster; an unqualified name resolves in
            // whatever database the connection is using.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetAndriodVersion, new LANRERIAQuery(" select ConfigValue from configmaster where configtype = 6 "));

            // Lists active retailer categories, MstCommon rows of MasterType 2262 with Inactive
            // equal to 0, as ID and Name.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetRetailerCategory, new LANRERIAQuery(" select ID, Name from MstCommon  where MasterType = 2262 and Inactive = 0 "));
            // Gives the next retailer code for party {0} as five digits: MAX(code) plus one,
            // zero-padded by taking the right five characters of '00000' plus the number, so 41
            // gives '00042'. Past five digits the padding cuts the front: 99999 plus one is
            // '100000', whose right five characters are '00000'. With no retailers for the party,
            // MAX is null and so is Code, since there is no ISNULL here.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstRetailerMaxCode, new LANRERIAQuery(" select RIGHT('00000' + CAST(max(code) + 1 as nvarchar(50)), 5) as Code from MstRetailer Where PartyID = LANRERIA_QUERY_FORMATUNIQUEID({0}) "));
            // Next secondary-sales upload number for prefix {0}: MAX(VNo) plus one, or 1 when the
            // prefix has no uploads. There is no VType test, so every upload with the prefix
            // shares one sequence.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtSecondarySalesUploadMaxVno, new LANRERIAQuery(" select IsNull(MAX(VNo),0)+1 as VNo from EtSecondarySalesUpload where prefix = N'{0}' "));

            // Returns ViewDetail of the view named {1} for report {0}; {1} is quoted and matched
            // as text, so a name containing a quote character breaks the literal, and Top 1 keeps
            // a single row when names repeat.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetWebRptDataViewDetail, new LANRERIAQuery(" select Top 1 ViewDetail From WebRptDataViewDetail Where ReportID = LANRERIA_QUERY_FORMATUNIQUEID({0}) And ViewName = '{1}' limit 1 "));

            // Lists bills of VType 22 for party {0} dated from {1} up to the current moment, with
            // number, date, due date and amount. Bills dated after now, including later today, are
            // left out, and there is no ORDER BY.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetPartyInvoiceDetails, new LANRERIAQuery(" select B.ID, B.CombinedVNo as BillNo, B.VDate as BillDate, B.DueDate, B.BillAmount " +
                                                                            " From EtBillFile B " +
                                                                            " Where B.VType = 22 " +
                                                                            " And B.PartyID = LANRERIA_QUERY_FORMATUNIQUEID({0}) " +
                                                                            " And B.VDate >= LANRERIA_QUERY_FORMATDATE({1}) And B.VDate <= GETDATE() "
                                            ));

            // Returns ObjectMaster entries from database {0} whose ID is in the raw list {1} and
            // greater than 4000: '4229,12' returns only 4229. {1} must be non-empty, since IN ()
            // is not valid SQL.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetReportMenuObjectmaster, new LANRERIAQuery(" select  ID, UI, StringID  from {0}..ObjectMaster where ID IN({1}) and ID > 4000 "));
     
            // Returns every column of attribute configuration Type 1013 in Sequence order, the
            // full rows behind the captions that GetConAttributeConfig returns.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetLedgerAttributeProperty, new LANRERIAQuery(" select * from ConAttributeConfig Where Type = 1013 Order by Sequence"));

            // Lists active MstCommon rows of MasterType 2090 that MapCommon Type 34 links to the
            // value in {0}, which is quoted, with the activity's ID in ID1 and {0} in ID2. An
            // unmapped function returns nothing. Sorted by name.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetActivityListForFunction, new LANRERIAQuery(" select MstCommon.ID As ID ,MstCommon.Name, MstCommon.Code " +
                                                                                            " FROM MstCommon Where MstCommon.MasterType = 2090" +
                                                                                " And Exists(Select ID From MapCommon Where Type = 34 And ID2 = '{0}' " +
                                                                                "  and ID1 = MstCommon.ID) " +
                                                                                " And ISNULL(MstCommon.Inactive, 0) = 0 " +
                                                                                " Order By Name"

            ));

            // Lists active HR issue categories, MstCommon rows of MasterType 2265, by name; null
            // Inactive counts as active through ISNULL.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetHRIssueCategory, new LANRERIAQuery(" select MstCommon.ID As ID ,MstCommon.Name, MstCommon.Code " +
                             "  FROM  MstCommon Where MstCommon.MasterType=2265 And ISNULL(MstCommon.Inactive,0) = 0 " +
                            " Order By Name"

            ));

            // Generic next-number query: {2} is the table name, so the same MAX(VNo) plus one rule
            // works for any table with VNo, prefix and VType columns. With {0} 'INV', {1} 22 and
            // {2} EtBillFile it reads the highest INV number of type 22 in EtBillFile and adds
            // one; an unused pair gives 1.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetTransactionMaxVno, new LANRERIAQuery(" select IsNull(MAX(VNo),0)+1 as VNo from {2} where prefix = N'{0}'  AND VType = {1} "));

            // Lists business partners with TypeName 'Distributor' for Type 0, 'Customer' for 2007
            // and 'Retailer' for every other Type, null included; Extin1 is returned as
            // contactperson. {0} follows 1 = 1, so it must be empty or begin with And, and an
            // empty {0} returns every partner.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstBusinessPartnerWithCriteria, new LANRERIAQuery(" select ID, Name, Type, Code, MasterType, case (Type) When 0 Then 'Distributor' When 2007 Then 'Customer' Else 'Retailer' END as TypeName , Extin1 as contactperson  from MstBusinessPartner  where 1 = 1 {0} "));

            // Same as GetMstBranchWarehouse with caller text {2} inserted right after the
            // MasterType test and before the mapping checks. {2} must therefore be empty or a
            // complete condition starting with And, since the EXISTS tests follow it directly. {0}
            // is the MapCommon Type 6 link and {1} the user.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstBranchWarehouseWithCriteria, new LANRERIAQuery(" select MstBranchWarehouse.ID As ID , MstBranchWarehouse.Name, MstBranchWarehouse.Code , MstBranchWarehouse.RegionID, MstState.ISID as StateISID, MstCommon.Name AS RegionName " +
                                                                                "   FROM MstBranchWarehouse " +
                                                                                            " LEFT OUTER JOIN MstCommon ON MstBranchWarehouse.RegionID = MstCommon.ID  " +
                                                                                            " LEFT OUTER JOIN MstState ON MstBranchWarehouse.StateID = MstState.ID  " +
                                                                                            " Where MstBranchWarehouse.MasterType=1022 " +
                                                                                            " {2} " +
                                                                                " And Exists (Select ID From MapCommon Where Type = 6 And ID2 = LANRERIA_QUERY_FORMATUNIQUEID({0}) and ID1 = MstBranchWarehouse.ID) " +
                                                                                " And Exists (Select ID From MapUserData Where UserID = LANRERIA_QUERY_FORMATUNIQUEID({1}) And Type = " + ((int)LANRERIAIntUtility.LANRERIAUserVsAllowedMaster.Branch).GetHashCode() + "" +
                                                                                "  And MapMasterID = MstBranchWarehouse.ID) And ISNULL(MstBranchWarehouse.Inactive,0) = 0 " +
                                                                                "  Order By Name "            
                                             ));

            // Lists complaints of VType {0} dated from {1} to {2} inclusive in division {3}, with
            // branch, party and assigned employee names. {4} is placed at the very end, so it can
            // carry extra And conditions, an ORDER BY, or both; without one the order is not
            // fixed. ApprovalStatus 0 to 3 map to names and other values read 'MoveBack'.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtCustomerComplaintList, new LANRERIAQuery(" select EtCustomerComplaint.ID As ID , EtCustomerComplaint.VDate, EtCustomerComplaint.CombinedVNo, MstBranchWarehouse.Name as Branch, " +
                                                                                    " MstDivision.Name as DivisionName, MstBusinessPartner.Name as PartyName, PayMstEmployee.Name as AssignedTo, EtCustomerComplaint.ApprovalStatus, case EtCustomerComplaint.ApprovalStatus when 0 then 'Pending' when 1 then 'Approved' when 2 then 'OnHold'  when 3 then 'Rejected' else 'MoveBack' end as ApprovalStatusName " +
                                                                                    " FROM EtCustomerComplaint " +
                                                                                    " Left Outer Join MstDivision on MstDivision.ID = EtCustomerComplaint.DivisionID " +
                                                                                    " Left outer Join MstBranchWarehouse on MstBranchWarehouse.ID = EtCustomerComplaint.BranchID " +
                                                                                    " LEFT OUTER JOIN MstBusinessPartner on MstBusinessPartner.ID = EtCustomerComplaint.PartyID" +
                                                                                    " LEFT OUTER JOIN PayMstEmployee on PayMstEmployee.ID = EtCustomerComplaint.AssignedTo" +
                                                                                    " Where 1 = 1 " +
                                                                                    " AND EtCustomerComplaint.VType = {0} " +
                                                                                    " And EtCustomerComplaint.VDate >= LANRERIA_QUERY_FORMATDATE({1}) " +
                                                                                    " And EtCustomerComplaint.VDate <= LANRERIA_QUERY_FORMATDATE({2}) " +
                                                                                    " And EtCustomerComplaint.DivisionID = LANRERIA_QUERY_FORMATUNIQUEID({3}) " +
                                                                        " {4} " +
                                                                        " "));

            // Next complaint number per prefix {0} and VType {1}; both must match, so complaint
            // types number separately, and {1} sits bare in the text. A pair with no rows gets 1
            // because IsNull replaces the null MAX with 0.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtCustomerComplaintMaxVno, new LANRERIAQuery(" select IsNull(MAX(VNo),0)+1 as VNo from EtCustomerComplaint where prefix = N'{0}'  AND VType = {1} "));

            // Returns the stored fields of one complaint by ID, with party, item and other IDs
            // left unresolved, so callers look up names separately.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEtCustomerComplaintDetailsByID, new LANRERIAQuery(" select ID, BranchID, DivisionID, Prefix, VNo, Suffix, VDate, VType, Status, ApprovalStatus, CombinedVNo, PartyID, SubPartyID, Remark, AssignedTo, ItemID, TaskCategoryID " +
                                                                        "  from EtCustomerComplaint " +
                                                                        "  where ID = LANRERIA_QUERY_FORMATUNIQUEID({0}) "
             ));

            // Same columns and joins as GetEmployeeInfo, but the row filter is caller text {0}
            // after 1 = 1, so it must be empty or begin with And, and an empty {0} returns every
            // employee.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetEmployeeInfoWithCriteria, new LANRERIAQuery(" select Emp.ID, Emp.Title, Emp.Name, Emp.CardNo, Emp.CellNo,MstBranch.ID as BranchID, MstBranch.Name as BranchName, MstBranch.Code as BranchCode, Dept.ID as DeptID, Dept.Name as DeptName, Desig.ID as DesigID, Desig.Name as DesigName, Division.ID as DivisionID, Division.Name as DivisionName " +
                                                                                            ", Cat.ID as CategoryID, Cat.Name as CategoryName,Grade.ID as GradeID, Grade.Name as GradeName, Emp.JoiningDate, Emp.ConfirmationDate " +
                                                                                             ", case Emp.Type when 0 then 'Temporary' else 'permanent' end as EmpType, Posting.ParentID, P1.Name as ReportingTo " +
                                                                                            " From PayMstEmployee Emp" +

                                                                                            " LEFT OUTER JOIN PayMstEmployeePosting Posting ON Posting.ID = (Select Top 1 ID From PayMstEmployeePosting Where EmpID = Emp.ID Order By EffectiveFrom Desc limit 1)" +
                                                                                            " LEFT OUTER JOIN PayMstEmployee P1 on P1.ID = Posting.ParentID" +
                                                                                            " LEFT OUTER JOIN PayMstCommon Dept ON Dept.ID = Posting.DeptID" +
                                                                                            " LEFT OUTER JOIN PayMstCommon Desig ON Desig.ID = Posting.DesigID" +
                                                                                            " LEFT OUTER JOIN PayMstCommon Cat ON Cat.ID = Posting.CategoryID" +
                                                                                            " LEFT OUTER JOIN PayMstCommon Grade ON Grade.ID = Posting.GradeID" +
                                                                                             " LEFT OUTER JOIN MstDivision Division on Division.ID = Posting.DivisionID" +
                                                                                            " LEFT OUTER JOIN MstBranchWarehouse MstBranch ON MstBranch.ID = Posting.BranchID" +

                                                                                   " Where 1=1 {0} "
            ));

            // Returns the tax rate and code of the newest effective mapping for item {0}, which is
            // quoted. A null EffectiveDate counts as effective now through ISNULL, but in a
            // descending ORDER BY SQL Server puts nulls last, so a dated mapping on or before
            // today wins over an undated one. The rate comes through TaxCodeIDVATWithForm. Only
            // the item is tested, so mappings for every branch compete for the top row.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetTaxRateForItem, new LANRERIAQuery(" select Top 1 T.TaxRate, T.ID as TaxCodeID " +
                                                                                 " from MapTaxCodeItemBranch Mapping " +
                                                                                 " Left Outer Join MstTaxCode T on T.ID = Mapping.TaxCodeIDVATWithForm " +
                                                                                 " Where 1 = 1 " +
                                                                                 " and ItemID = '{0}' " +
                                                                                 " and IsNull(EffectiveDate, GetDate()) <= GetDate() " +
                                                                                 " Order By EffectiveDate Desc limit 1"
            ));

            // Lists active reference banks by name, with a null Inactive counted as active through
            // ISNULL; GetMstLoanDetailbyVid resolves a loan's BankID against this same table.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetReferalBank, new LANRERIAQuery(" select MstReferenceBank.ID As ID ,MstReferenceBank.Name, MstReferenceBank.Code " +
                                                                                 " FROM     MstReferenceBank where 1=1 And ISNULL(MstReferenceBank.Inactive,0) = 0 " +
                                                                                 " Order By Name "
            ));

            // For party {0} and the raw IMEI list {1}, which must hold quoted values separated by
            // commas, sums stock per IMEI pair and item: RITag 0 adds Qty and any other tag
            // subtracts, so one receipt and one issue give Balance 0. tertiaryDate is the date of
            // a secondary sale numbered VNo 1 whose Prefix equals either IMEI; both sides pass
            // through isnull(...,''), so a sale with no Prefix matches a stock row whose IMEI2 is
            // null. Top 1 has no ORDER BY, so with several matching sales the date returned is not
            // fixed.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetValidateImei, new LANRERIAQuery(" select Sum(Case When RITag = 0 Then Qty Else - Qty End) as Balance,ST.IMEI1, ST.IMEI2," +
                                                                                                            " ST.ItemID, ST.SubItemID, MstItem.Name as ItemName, MstItemSub.Name as SubItemName, " +
                                                                                                            " (Select top 1 Vdate from EtSecondarySales where (isnull(Prefix,'')=isnull(ST.IMEI1,'') or isnull(Prefix,'')=isnull(ST.IMEI2,'')) and VNo=1 limit 1) as tertiaryDate " +
                                                                                                            " From EtSecondaryStock ST " +
                                                                                                            " LEFT OUTER JOIN MstItem ON MstItem.ID = ST.ItemID" +
                                                                                                            " LEFT OUTER JOIN MstItemSub ON MstItemSub.ID = ST.SubItemID" +

                                                                                                            " Where PartyID =  LANRERIA_QUERY_FORMATUNIQUEID({0}) " +
                                                                                                            " And (ST.IMEI1 IN({1}) or ST.IMEI2 IN({1})) " +

                                                                                                            " Group By ST.IMEI1,ST.IMEI2, ST.ItemID, ST.SubItemID, MstItem.Name, MstItemSub.Name "
            )); 

            // Lists TDS sections, distinct on ID, Name and Code, sorted by name, with no inactive
            // test; GetCustomerInfo resolves a partner's TDSSectionID against the same table.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstTDSSection, new LANRERIAQuery(" select distinct MstTDSSection.ID As ID ,Name, Code  " +
                                                                                 " FROM MstTDSSection where  1=1 " +
                                                                                 "Order By Name "
            ));

            // Lists active sales executives, MstSalesTeam rows of MasterType 2008, by name;
            // GetCustomerInfo resolves SalesmanID against MstSalesTeam without that MasterType
            // test.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetSalesExecutive, new LANRERIAQuery(" select MstSalesTeam.ID As ID ,MstSalesTeam.Name, MstSalesTeam.Code " +
                                                                            " FROM MstSalesTeam " +
                                                                            " Where 1=1 and MasterType = 2008 And ISNULL(MstSalesTeam.Inactive,0) = 0 " +
                                                                            " Order By Name "));

            // Lists active territories by name with each one's parent ID and name from a self-join
            // on ParentID. Top-level territories show null parent fields, and a parent is shown
            // even when it is itself inactive, since only the child's Inactive is tested.
            m_ListWebGetSubQuery.Add(LANRERIAWebDBQueries.LANRERIAGetWebQuerySubType.GetMstTerritory, new LANRERIAQuery(" select MstTerritory.ID As ID ,MstTerritory.Name, MstTerritory.Code, MstParent.ID as ParentID, MstParent.Name as ParentName" +
                                                                            " FROM MstTerritory " +
                                                                            "        LEFT OUTER JOIN MstTerritory MstParent ON MstParent.ID = MstTerritory.ParentID" +
                                                                            " Where 1=1 And ISNULL(MstTerritory.Inactive,0) = 0 " +
                                                                            " Order By Name "
            )); 
            
        }
        #endregion Web Get Sub Queries
    }
}
