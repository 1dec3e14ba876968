/*
 * One checklist line: a document reference, the employee's common columns and a joining-list
 * status. The references are created at construction.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAUpdateEmpJoiningCheckListDetail
    {
        public IDName Document = new IDName();
        public LANRERIAEmployeeCommonColumns EmpInfo = new LANRERIAEmployeeCommonColumns();
        public string ID = string.Empty;
        public LANRERIAJoiningListStatus Status;
    }
}
