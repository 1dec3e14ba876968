using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace LANRERIAIntUtility
{
    public static partial class LANRERIAApplicationMethod
    {
        /// <summary>Returns and debit/credit notes reverse the bill they are made against instead of opening a new one.</summary>
        public static bool IsBillReverseTypeDoc(LANRERIAMenuMaster menu)
        {
            string strName = string.Join("|", Enum.GetNames(typeof(LANRERIAMenuMaster))
                .Where(name => Convert.ToInt32(Enum.Parse(typeof(LANRERIAMenuMaster), name)) == Convert.ToInt32(menu))).ToLowerInvariant();
            return strName.Contains("return") || strName.Contains("creditnote") || strName.Contains("debitnote");
        }

        /// <summary>
        /// How a document setting's value is kept, from the setting's name: dates, yes/no switches (Allow..., Is...,
        /// Check... and the like), numbers (decimals, places, days, tolerances, quantities, rates, limits) and,
        /// for the rest, a choice made in a control.
        /// </summary>
        public static LANRERIATypeOfDocumentSetupType GetTypeofDocumentSetupType(LANRERIADocumentSetupType setupType)
        {
            string strName = setupType.ToString();
            if (Regex.IsMatch(strName, "Date", RegexOptions.IgnoreCase))
            {
                return LANRERIATypeOfDocumentSetupType.Date;
            }
            if (Regex.IsMatch(strName, "^(Allow|Is|Check|Update|Enter|Use|Create|Copy|Not|No|Revalidate|Receive|Forward|Apply|Show|Auto|Reassess|Change|Exchange)|Allow", RegexOptions.None))
            {
                return LANRERIATypeOfDocumentSetupType.Bool;
            }
            if (Regex.IsMatch(strName, "Decimal|Place|Days|Tolerance|Percent|Qty|Quantity|Limit|Amount|Value|Number", RegexOptions.IgnoreCase))
            {
                return LANRERIATypeOfDocumentSetupType.Number;
            }
            return LANRERIATypeOfDocumentSetupType.UserControl;
        }

        /// <summary>
        /// The menu item (master) a master list reads, matched by name: the list name without its "MLT_" prefix and
        /// "All" suffix, as a menu name alone or with "Master" (MLT_Currency reads Currency / CurrencyMaster).
        /// </summary>
        public static LANRERIAMenuMaster GetMenuMasterType(LANRERIAMasterListType listType)
        {
            string strBase = Regex.Replace(Regex.Replace(listType.ToString(), "^(MLT_|LV_|LVT_)", string.Empty), "All$", string.Empty);
            foreach (string strCandidate in new string[] { strBase, strBase + "Master", "M_" + strBase, strBase.Replace("_", string.Empty) })
            {
                LANRERIAMenuMaster menu;
                if (Enum.TryParse<LANRERIAMenuMaster>(strCandidate, true, out menu))
                {
                    return menu;
                }
            }
            return default(LANRERIAMenuMaster);
        }
    }

    public static partial class LANRERIAConvert
    {
        /// <summary>The master lists that read a master (menu item); a list holding only None when there is none.</summary>
        public static List<LANRERIAMasterListType> GetAllMasterListType(LANRERIAMenuMaster menu)
        {
            List<LANRERIAMasterListType> lstTypes = Enum.GetValues(typeof(LANRERIAMasterListType)).Cast<LANRERIAMasterListType>()
                .Where(listType => listType != LANRERIAMasterListType.None && LANRERIAApplicationMethod.GetMenuMasterType(listType) == menu && menu != default(LANRERIAMenuMaster))
                .Distinct().ToList();
            if (lstTypes.Count == 0)
            {
                lstTypes.Add(LANRERIAMasterListType.None);
            }
            return lstTypes;
        }

        /// <summary>Lists leave out inactive masters, except the lists that are meant to show them all ("...All").</summary>
        public static bool ApplyInactiveCrit(LANRERIAMasterListType listType)
        {
            return listType != LANRERIAMasterListType.None && !listType.ToString().EndsWith("All", StringComparison.Ordinal);
        }

        /// <summary>The fixed criteria of a master list's sub type: Invalid_All_Zero leaves out the empty (all-zero) ID.</summary>
        public static string GetMasterListCriteria(LANRERIAMasterListSubType subType)
        {
            if (subType == LANRERIAMasterListSubType.Invalid_All_Zero)
            {
                return " And ID <> '" + Guid.Empty + "' ";
            }
            return string.Empty;
        }
    }
}
