using System;
using System.Data;
using System.Text.RegularExpressions;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Checks on values and data sets that the services make before they use them.
    /// </summary>
    public static class LANRERIAValidateData
    {
        /// <summary>A data set is valid when it has a first table with at least one row.</summary>
        public static bool IsValidDataSet(DataSet ds)
        {
            return ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0;
        }

        public static bool IsNotValidDataSet(DataSet ds)
        {
            return !IsValidDataSet(ds);
        }

        public static bool IsNotValidDataTable(DataTable dt)
        {
            return dt == null || dt.Rows.Count <= 0;
        }

        /// <summary>A GUID is valid when it parses and is not the empty GUID.</summary>
        public static bool IsValidGUID(object value)
        {
            return LANRERIAConvert.ToGuid(value) != Guid.Empty;
        }

        public static bool IsValidString(object value)
        {
            return !string.IsNullOrWhiteSpace(LANRERIAConvert.ToString(value));
        }

        /// <summary>Ten digits, optionally after +91, 91 or 0.</summary>
        public static bool IsValidMobileNo(string mobileNo)
        {
            string strNumber = LANRERIAConvert.ToString(mobileNo).Replace(" ", "").Replace("-", "");
            return Regex.IsMatch(strNumber, @"^(\+91|91|0)?[0-9]{10}$");
        }

        public static bool IsValidMenu(LANRERIAMenuMaster menu)
        {
            return menu.GetHashCode() > 0 && Enum.IsDefined(typeof(LANRERIAMenuMaster), menu);
        }
    }
}
