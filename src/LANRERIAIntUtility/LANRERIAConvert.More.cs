using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace LANRERIAIntUtility
{
    public static partial class LANRERIAConvert
    {
        /// <summary>The other side: debit for credit and credit for debit; any other mode stays as it is.</summary>
        public static LANRERIADebitCreditMode ReverseDebitCredit(LANRERIADebitCreditMode mode)
        {
            if (mode == LANRERIADebitCreditMode.Debit)
            {
                return LANRERIADebitCreditMode.Credit;
            }
            if (mode == LANRERIADebitCreditMode.Credit)
            {
                return LANRERIADebitCreditMode.Debit;
            }
            return mode;
        }

        /// <summary>The side a voucher puts its party on: payments debit it, receipts credit it.</summary>
        public static LANRERIADebitCreditMode GetVoucherDebitCreditMode(LANRERIAMenuMaster menu)
        {
            return MenuHas(menu, "receipt", "creditnote") ? LANRERIADebitCreditMode.Credit : LANRERIADebitCreditMode.Debit;
        }

        /// <summary>
        /// Rounds as a round-off setting says: none (as it is), "TwoDigits" (2 decimals), nearest / higher / lower
        /// whole number, or a number n (to the nearest multiple of n).
        /// </summary>
        public static double ToRoundOff(double value, object roundOff)
        {
            string strMode = ToString(roundOff).Trim().ToLowerInvariant();
            if (strMode.Length == 0 || strMode == "none" || strMode == "0")
            {
                return value;
            }
            if (strMode.Contains("two"))
            {
                return ToLANRERIARound(value, 2);
            }
            if (strMode.Contains("high") || strMode.Contains("upper") || strMode.Contains("up") || strMode.Contains("ceil"))
            {
                return Math.Ceiling(value);
            }
            if (strMode.Contains("low") || strMode.Contains("down") || strMode.Contains("floor"))
            {
                return Math.Floor(value);
            }
            double dMultiple = ToDouble(strMode);
            if (dMultiple > 0)
            {
                return Math.Round(value / dMultiple, 0, MidpointRounding.AwayFromZero) * dMultiple;
            }
            return Math.Round(value, 0, MidpointRounding.AwayFromZero);
        }

        private static readonly Dictionary<string, string> m_StateCodes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Jammu and Kashmir", "01" }, { "Himachal Pradesh", "02" }, { "Punjab", "03" }, { "Chandigarh", "04" }, { "Uttarakhand", "05" },
            { "Haryana", "06" }, { "Delhi", "07" }, { "Rajasthan", "08" }, { "Uttar Pradesh", "09" }, { "Bihar", "10" }, { "Sikkim", "11" },
            { "Arunachal Pradesh", "12" }, { "Nagaland", "13" }, { "Manipur", "14" }, { "Mizoram", "15" }, { "Tripura", "16" },
            { "Meghalaya", "17" }, { "Assam", "18" }, { "West Bengal", "19" }, { "Jharkhand", "20" }, { "Odisha", "21" }, { "Orissa", "21" },
            { "Chhattisgarh", "22" }, { "Madhya Pradesh", "23" }, { "Gujarat", "24" }, { "Daman and Diu", "25" },
            { "Dadra and Nagar Haveli", "26" }, { "Dadra and Nagar Haveli and Daman and Diu", "26" }, { "Maharashtra", "27" },
            { "Karnataka", "29" }, { "Goa", "30" }, { "Lakshadweep", "31" }, { "Kerala", "32" }, { "Tamil Nadu", "33" }, { "Puducherry", "34" },
            { "Pondicherry", "34" }, { "Andaman and Nicobar Islands", "35" }, { "Telangana", "36" }, { "Andhra Pradesh", "37" }, { "Ladakh", "38" },
            { "Other Territory", "97" }
        };

        /// <summary>The two-digit GST code of an Indian state or territory given by name ("&amp;" reads as "and"); "" when unknown.</summary>
        public static string ToStateCode(string stateName)
        {
            string strName = Regex.Replace((stateName ?? string.Empty).Replace("&", " and "), @"\s+", " ").Trim();
            string strCode;
            return m_StateCodes.TryGetValue(strName, out strCode) ? strCode : string.Empty;
        }

        /// <summary>Only a plain table name (letters, digits, '_', an optional "Db.." prefix) may be read for its ApprovalStatus.</summary>
        public static bool IsTableValidForApprovalStatus(string tableName)
        {
            return !string.IsNullOrWhiteSpace(tableName) && Regex.IsMatch(tableName.Trim(), @"^([A-Za-z_][A-Za-z0-9_]*\.\.)?[A-Za-z_][A-Za-z0-9_]*$");
        }

        /// <summary>
        /// Readies a stored query to run: the company database stands for LANRERIA_PARAM_Company, and list, report
        /// and widget parameters that no filter filled are dropped.
        /// </summary>
        public static string RemoveLANRERIAParams(string query, string companyDBName)
        {
            if (string.IsNullOrEmpty(query))
            {
                return string.Empty;
            }
            string strQuery = query.Replace("LANRERIA_PARAM_Company", companyDBName ?? string.Empty);
            return Regex.Replace(strQuery, @"LANRERIA_(LIST_PARAM|REPORT_PARAM(_[A-Z])?|WIDGET_PARAM)[0-9]*", string.Empty);
        }

        /// <summary>The kind of control a field name stands for: date pickers for dates, otherwise no special kind.</summary>
        public static LANRERIAControlType GetControlType(object controlName)
        {
            string strName = ToString(controlName).ToLowerInvariant();
            if (strName.Contains("datetime") || strName.Contains("time"))
            {
                return LANRERIAControlType.DateTimePicker;
            }
            if (strName.Contains("date"))
            {
                return LANRERIAControlType.Date;
            }
            return default(LANRERIAControlType);
        }

        /// <summary>Ageing reports group by a time range that changes with every run.</summary>
        public static bool IsAgeingCase(LANRERIAMenuMaster menu)
        {
            return MenuHas(menu, "ageing", "aging");
        }

        /// <summary>An amendment of an order or invoice (edits an authorized document).</summary>
        public static bool IsAmendmendMode(LANRERIAMenuMaster menu)
        {
            return MenuHas(menu, "amendment", "amendmend");
        }

        /// <summary>The document an amendment amends ("SalesOrderAmendment" amends "SalesOrder"); the menu itself otherwise.</summary>
        public static LANRERIAMenuMaster GetParentDocumentOfAmendmendMode(LANRERIAMenuMaster menu)
        {
            foreach (string strName in Enum.GetNames(typeof(LANRERIAMenuMaster)).Where(name => Convert.ToInt32(Enum.Parse(typeof(LANRERIAMenuMaster), name)) == Convert.ToInt32(menu)))
            {
                string strParent = Regex.Replace(strName, "_?(Amendment|Amendmend)$", string.Empty);
                LANRERIAMenuMaster parent;
                if (strParent != strName && Enum.TryParse<LANRERIAMenuMaster>(strParent, out parent))
                {
                    return parent;
                }
            }
            return menu;
        }

        /// <summary>Batches are kept for documents that move stock.</summary>
        public static bool IsBatchPanelApplicable(LANRERIAMenuMaster menu)
        {
            return StockInOrOut(menu) != LANRERIADocMovement.None;
        }

        /// <summary>
        /// Whether a menu is open to an outside user: customers see the selling side, vendors the buying side,
        /// employees their own requests (leave, expense, attendance); users of the company see every menu.
        /// </summary>
        public static bool MenuApplicableForCVEss(LANRERIAServiceUserType userType, LANRERIAMenuMaster menu)
        {
            switch (userType)
            {
                case LANRERIAServiceUserType.Customer:
                case LANRERIAServiceUserType.CustomerGroup:
                    return SaleOrPurchase(menu) == LANRERIASalePurchaseType.Sale;
                case LANRERIAServiceUserType.Vendor:
                    return MenuHas(menu, "purchase", "vendor", "supplier");
                case LANRERIAServiceUserType.Employee:
                    return MenuHas(menu, "leave", "expense", "attendance", "loan", "employee", "timesheet");
                default:
                    return true;
            }
        }

        /// <summary>A filter's fixed choices, kept as JSON (a list of id and name).</summary>
        public static List<IDName> GetReportComboItems(string comboItems)
        {
            if (string.IsNullOrWhiteSpace(comboItems))
            {
                return new List<IDName>();
            }
            try
            {
                return JsonConvert.DeserializeObject<List<IDName>>(comboItems) ?? new List<IDName>();
            }
            catch (Exception)
            {
                return new List<IDName>();
            }
        }

        public static string GetReportComboItems(List<IDName> comboItems)
        {
            return JsonConvert.SerializeObject(comboItems ?? new List<IDName>());
        }
    }
}
