/*
 * Employee columns shared by employee records such as the daily attendance row: code, name, card,
 * ESI and PF numbers, dates as strings, and organisational links as IDName.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAEmployeeCommonColumns
    {
        /// <summary>
        /// IDName members are created along with the object, so none is null on a new instance.
        /// </summary>
        public IDName Branch = new IDName();
        public string CardNo = string.Empty;
        public IDName Category = new IDName();
        public string Code = string.Empty;
        /// <summary>
        /// Dates are strings; nothing here parses them.
        /// </summary>
        public string ConfirmationDate = string.Empty;
        public IDName Department = new IDName();
        public IDName Designation = new IDName();
        public IDName Division = new IDName();
        public string ESINo = string.Empty;
        public IDName Grade = new IDName();
        public string ID = string.Empty;
        public string JoiningDate = string.Empty;
        public string MappingCode = string.Empty;
        public string Name = string.Empty;
        public string PFNo = string.Empty;
        public IDName ReportingTo = new IDName();
        public IDName State = new IDName();
    }
}
