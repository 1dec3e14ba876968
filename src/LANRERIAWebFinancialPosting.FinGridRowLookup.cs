/*
 * Finds a posting row in a caller-owned list of FinPostingInfo that matches a ledger, currency,
 * row type and optional contra ledger and attributes, or appends a new one when none matches. Two
 * overloads turn their attribute input into a CommonAttribute list, or null, and forward to the
 * third, which does the matching. The list passed in is changed in place whenever a row is
 * created. The DebitCredit out value comes from the matched row, or is -1 when a new row was
 * created.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;
using static LANRERIAIntUtility.LANRERIAApplicationClass;

namespace SyreZa
{
    static partial class LANRERIAWebFinancialPosting
    {
        #region Private Methods

        /// <summary>
        /// Builds CommonAttribute entries with indices 1 to 10 from GetAttribute(i) and index 11
        /// from Employee, then forwards with empty cheque, bank and beneficiary strings. When
        /// Attributes is null the list stays null, so the matcher does not compare attributes.
        /// </summary>
        private static FinPostingInfo GetFinGridRowWith(List<FinPostingInfo> lstPosting, LANRERIALedger ledger, Guid CurrencyID, LANRERIAWebAttributes Attributes, int RowType, out int DebitCredit, LANRERIALedger contra_ledger = null)
        {
            List<CommonAttribute> CommonAttributeList = null;

            if (Attributes != null)
            {
                CommonAttributeList = new List<CommonAttribute>();
                // Indices 1 to 10 line up with Attribute1 to Attribute10 in the matching loop
                // below.
                for (int i = 1; i <= 10; i++)
                {
                    CommonAttribute drAtt = new CommonAttribute();
                    drAtt.AttributeID = LANRERIAConvert.ToGuid(Attributes.GetAttribute(i).id);
                    drAtt.AttributeName = Attributes.GetAttribute(i).name;
                    drAtt.LedgerAttributeIndex = i;

                    CommonAttributeList.Add(drAtt);
                }

                CommonAttribute drEmpAtt = new CommonAttribute();
                drEmpAtt.AttributeID = LANRERIAConvert.ToGuid(Attributes.Employee.id);
                drEmpAtt.AttributeName = Attributes.Employee.name;
                // Index 11 is the one the matcher compares against LedgerAttributes.Employee.
                drEmpAtt.LedgerAttributeIndex = 11;
                CommonAttributeList.Add(drEmpAtt);
            }

            // With "" passed for the three strings, a row matches only if its ChequeNo,
            // ReferalBank and Benificiery compare equal to "", so a row holding null in any of
            // them is skipped.
            return GetFinGridRowWith(lstPosting, ledger, CurrencyID, CommonAttributeList, RowType, out DebitCredit, "", "", "", contra_ledger);
        }

        private static FinPostingInfo GetFinGridRowWith(List<FinPostingInfo> lstPosting, LANRERIALedger ledger, Guid CurrencyID, int RowType, out int DebitCredit, LANRERIALedger contra_ledger = null)
        {
            // The cast picks the LANRERIAWebAttributes overload; a bare null would fit both that
            // and the List overload, and the call would be ambiguous.
            return GetFinGridRowWith(lstPosting, ledger, CurrencyID, (LANRERIAWebAttributes)null, RowType, out DebitCredit, contra_ledger);
        }

        /// <summary>
        /// Scans lstPosting in order and returns the first row that passes every filter, so if two
        /// rows could match, the earlier one wins.
        /// </summary>
        private static FinPostingInfo GetFinGridRowWith(List<FinPostingInfo> lstPosting, LANRERIALedger ledger, Guid CurrencyID, List<CommonAttribute> CommonAttributeList, int RowType, out int DebitCredit, string ChequeNo = "", string ReferalBank = "", string Benificiery = "", LANRERIALedger contra_ledger = null)
        {
            FinPostingInfo result = null;

            // RowType -1 skips the search and always appends a fresh row. That row is stored with
            // RowType 1, not -1, so a later lookup with RowType 1 can find it.
            if (RowType == -1)
            {
                DebitCredit = -1;
                result = new FinPostingInfo();
                result.RowType = 1;

                // CopyFrom fills the row's existing Ledger. Only the ledger is set on this row;
                // currency, contra ledger and attributes are left as the constructor made them.
                result.Ledger.CopyFrom(ledger);

                lstPosting.Add(result);
                return result;
            }


            // Each check moves on to the next row at the first mismatch, so a row must agree on
            // row type, all three ledger ids, currency and the three strings.
            foreach (FinPostingInfo dr in lstPosting)
            {
                if (dr.RowType != RowType)
                    continue;

                if (dr.Ledger.Ledger.id != ledger.Ledger.id)
                    continue;

                if (dr.Ledger.Party_SubLedger.id != ledger.Party_SubLedger.id)
                    continue;

                if (dr.Ledger.SubParty.id != ledger.SubParty.id)
                    continue;

                if (LANRERIAConvert.ToGuid(dr.Currency.id) != CurrencyID)
                    continue;

                if (dr.ChequeNo != ChequeNo)
                    continue;

                if (dr.ReferalBank != ReferalBank)
                    continue;

                if (dr.Benificiery != Benificiery)
                    continue;

                // The contra ledger is compared only when one is given; with null, rows with any
                // contra ledger can match.
                if (contra_ledger != null)
                {
                    if (dr.ContraLedger.Ledger.id != contra_ledger.Ledger.id)
                        continue;

                    if (dr.ContraLedger.Party_SubLedger.id != contra_ledger.Party_SubLedger.id)
                        continue;

                    if (dr.ContraLedger.SubParty.id != contra_ledger.SubParty.id)
                        continue;
                }

                // A null or empty list turns off attribute matching entirely.
                if (CommonAttributeList != null && CommonAttributeList.Count > 0)
                {
                    bool blnFound = true;

                    // Each entry is checked only against the field its index selects. For example,
                    // an entry with index 3 and id G passes only if the row's Attribute3.id
                    // converts to G. An index outside 1 to 11 checks nothing.
                    foreach (CommonAttribute drAtt in CommonAttributeList)
                    {
                        if (drAtt.LedgerAttributeIndex == 1 && LANRERIAConvert.ToGuid(dr.LedgerAttributes.Attribute1.id) != drAtt.AttributeID)
                        {
                            blnFound = false;
                            break;
                        }

                        if (drAtt.LedgerAttributeIndex == 2 && LANRERIAConvert.ToGuid(dr.LedgerAttributes.Attribute2.id) != drAtt.AttributeID)
                        {
                            blnFound = false;
                            break;
                        }

                        if (drAtt.LedgerAttributeIndex == 3 && LANRERIAConvert.ToGuid(dr.LedgerAttributes.Attribute3.id) != drAtt.AttributeID)
                        {
                            blnFound = false;
                            break;
                        }

                        if (drAtt.LedgerAttributeIndex == 4 && LANRERIAConvert.ToGuid(dr.LedgerAttributes.Attribute4.id) != drAtt.AttributeID)
                        {
                            blnFound = false;
                            break;
                        }

                        if (drAtt.LedgerAttributeIndex == 5 && LANRERIAConvert.ToGuid(dr.LedgerAttributes.Attribute5.id) != drAtt.AttributeID)
                        {
                            blnFound = false;
                            break;
                        }

                        if (drAtt.LedgerAttributeIndex == 6 && LANRERIAConvert.ToGuid(dr.LedgerAttributes.Attribute6.id) != drAtt.AttributeID)
                        {
                            blnFound = false;
                            break;
                        }

                        if (drAtt.LedgerAttributeIndex == 7 && LANRERIAConvert.ToGuid(dr.LedgerAttributes.Attribute7.id) != drAtt.AttributeID)
                        {
                            blnFound = false;
                            break;
                        }

                        if (drAtt.LedgerAttributeIndex == 8 && LANRERIAConvert.ToGuid(dr.LedgerAttributes.Attribute8.id) != drAtt.AttributeID)
                        {
                            blnFound = false;
                            break;
                        }

                        if (drAtt.LedgerAttributeIndex == 9 && LANRERIAConvert.ToGuid(dr.LedgerAttributes.Attribute9.id) != drAtt.AttributeID)
                        {
                            blnFound = false;
                            break;
                        }

                        if (drAtt.LedgerAttributeIndex == 10 && LANRERIAConvert.ToGuid(dr.LedgerAttributes.Attribute10.id) != drAtt.AttributeID)
                        {
                            blnFound = false;
                            break;
                        }

                        if (drAtt.LedgerAttributeIndex == 11 && LANRERIAConvert.ToGuid(dr.LedgerAttributes.Employee.id) != drAtt.AttributeID)
                        {
                            blnFound = false;
                            break;
                        }

                    }

                    if (blnFound == false)
                        continue;
                }


                // The out value is taken from the matched row's DebitCredit through GetHashCode.
                DebitCredit = dr.DebitCredit.GetHashCode();
                return dr;
            }

            // No row matched, so a new row with the requested RowType is appended, and -1 is
            // returned, as in the RowType -1 branch.
            DebitCredit = -1;
            result = new FinPostingInfo();
            result.RowType = RowType;

            // Only the ledger is copied. A later lookup that filters on currency, strings or
            // attributes will match this row only after the caller fills in those fields.
            result.Ledger.CopyFrom(ledger);

            lstPosting.Add(result);
            return result;

        }
        #endregion Private Methods
    }
}
