/*
 * Describes a position type by its place in the organisation. It holds IDName references for
 * branch, zone, circle, division, department and sub-department, plus category, designation,
 * grade, qualification and certification, a description and a CTC range.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebPayPositionTypeMasterInfo
    {
        public IDName Branch = new IDName();
        /// <summary>
        /// CTCMax and CTCMin are plain doubles that both default to zero, with no check that the
        /// minimum is below the maximum.
        /// </summary>
        public double CTCMax;
        public double CTCMin;
        public IDName Category = new IDName();
        public IDName Certification = new IDName();
        public IDName Circle = new IDName();
        public IDName Department = new IDName();
        public string Description = string.Empty;
        public IDName Designation = new IDName();
        public IDName Division = new IDName();
        public IDName Grade = new IDName();
        public string ID = string.Empty;
        public IDName Location = new IDName();
        public IDName Qualification = new IDName();
        public IDName SubDepartment = new IDName();
        public IDName Zone = new IDName();
    }
}
