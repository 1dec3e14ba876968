/*
 * Three plain request shapes, not data contracts, that are passed to the numbering and exception
 * code. Each constructor sets some strings to empty so they never start null. The strings a
 * constructor skips stay null until the caller sets them.
 */
using System;
using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>What LANRERIAWebVoucherNumberingSystem.SetVoucherNumber numbers a voucher from.</summary>
    public class LANRERIAInputFor_GetVoucherNumber
    {
        public LANRERIAMenuMaster VType { get; set; }
        public string VID { get; set; }
        /// <summary>
        /// VDate is a DateTime here, so when it is unset it holds DateTime.MinValue, not an empty
        /// string.
        /// </summary>
        public DateTime VDate { get; set; }
        public bool NewMode { get; set; }
        public string Prefix { get; set; }
        public int Num { get; set; }
        public string Suffix { get; set; }
        public string VoucherNumberAlphaNumeric { get; set; }
        /// <summary>
        /// The constructor leaves DivisonID, BranchID, GodownID, BrandID and CounterID null, unlike
        /// Prefix and Suffix. They stay null if the caller skips them.
        /// </summary>
        public string DivisonID { get; set; }
        public string BranchID { get; set; }
        public string GodownID { get; set; }
        public string BrandID { get; set; }
        public string CounterID { get; set; }

        public LANRERIAInputFor_GetVoucherNumber()
        {
            VID = "";
            Prefix = "";
            Suffix = "";
            VoucherNumberAlphaNumeric = "";
        }
    }

    /// <summary>What LANRERIAWebVoucherNumberingSystem.SetMasterNumber codes a master from.</summary>
    public class LANRERIAInputFor_GetMasterNumber
    {
        public LANRERIAMenuMaster MasterType { get; set; }
        public string VID { get; set; }
        public bool NewMode { get; set; }
        public string Prefix { get; set; }
        public int Num { get; set; }
        public string VoucherNumberAlphaNumeric { get; set; }

        public LANRERIAInputFor_GetMasterNumber()
        {
            VID = "";
            Prefix = "";
            VoucherNumberAlphaNumeric = "";
        }
    }

    /// <summary>The figures of a voucher its exceptions (credit limit, discount, rate deviation) are judged on.</summary>
    public class LANRERIAInputFor_GetVoucherException
    {
        public LANRERIAMenuMaster VType { get; set; }
        /// <summary>
        /// VDate is a string here, unlike the DateTime VDate of LANRERIAInputFor_GetVoucherNumber,
        /// and all the ID strings start null.
        /// </summary>
        public string VDate { get; set; }
        public string DivisionID { get; set; }
        public string BranchID { get; set; }
        public string PartyID { get; set; }
        public string SubPartyID { get; set; }
        public string CurrencyID { get; set; }
        public double CreditLimitExceedPercentage { get; set; }
        public double Discount1Value { get; set; }
        public double Discount2Value { get; set; }
        public List<LANRERIAWebDocItemDetail> Detail { get; set; }

        public LANRERIAInputFor_GetVoucherException()
        {
            // Only Detail is created here, as an empty list, so lines can be added right away.
            Detail = new List<LANRERIAWebDocItemDetail>();
        }
    }
}
