/*
 * Right codes 1 to 26, grouped by prefix into master, transaction and report rights, plus a few
 * general ones. The last two names are aliases, not new codes.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIARightTypeMaster
    {
        AdminAllowed = 1,
        Master_View = 2,
        Master_New = 3,
        Master_Modify = 4,
        Master_Delete = 5,
        Master_Print = 6,
        Master_Export = 7,
        Master_Message = 8,
        Transaction_View = 9,
        Transaction_New = 10,
        Transaction_Modify = 11,
        Transaction_Cancel = 12,
        Transaction_Print = 13,
        Transaction_ForceClose = 14,
        Transaction_Restore = 15,
        Transaction_Export = 16,
        Transaction_Message = 17,
        Transaction_Delete = 18,
        Transaction_CopyDocument = 19,
        Report_View = 20,
        Report_Print = 21,
        Report_Export = 22,
        Report_Modification = 23,
        Editing = 24,
        Alter = 25,
        Adding = 26,
        /// <summary>
        /// Export and Print reuse 22 and 21. Converting those values back to a name can give either
        /// the report name or the alias, so compare the numbers, not the names.
        /// </summary>
        Export = Report_Export,
        Print = Report_Print
    }
}
