using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// One row of a voucher's financial posting (a line of EtTransactionMaster): the ledger, the
    /// side, the amount in base currency (Amount) and in the row's currency (CurAmount), the
    /// contra ledger, the analysis attributes and the bank details.
    /// </summary>
    internal class FinPostingInfo
    {
        public int RowType { get; set; }
        public string DetailID { get; set; }
        public IDName Division { get; set; }
        public IDName Branch { get; set; }
        public LANRERIALedger Ledger { get; set; }
        public LANRERIALedger ContraLedger { get; set; }
        public LANRERIADebitCreditMode DebitCredit { get; set; }
        public double Amount { get; set; }
        public double CurAmount { get; set; }
        public double ConversionRate { get; set; }
        public IDName Currency { get; set; }
        public string ChequeNo { get; set; }
        public string ClearingDate { get; set; }
        public string ReferalBank { get; set; }
        public string Benificiery { get; set; }
        public string Narration { get; set; }
        public LANRERIAWebAttributes LedgerAttributes { get; set; }
        public IDName AgainstOrder { get; set; }
        public string RefNo { get; set; }
        public string RefDate { get; set; }
        public string RetentionDueDate { get; set; }

        public FinPostingInfo()
        {
            RowType = 1;
            DetailID = "";
            Division = new IDName();
            Branch = new IDName();
            Ledger = new LANRERIALedger();
            ContraLedger = new LANRERIALedger();
            DebitCredit = LANRERIADebitCreditMode.Debit;
            ConversionRate = 1;
            Currency = new IDName();
            ChequeNo = "";
            ClearingDate = null;
            ReferalBank = "";
            Benificiery = "";
            Narration = "";
            LedgerAttributes = new LANRERIAWebAttributes();
            AgainstOrder = new IDName();
            RefNo = "";
            RefDate = null;
            RetentionDueDate = null;
        }

        /// <summary>
        /// Adds an amount to the row on the given side. CurrentDebitCredit is the side the row
        /// already holds (the hash code GetFinGridRowWith hands out), or -1 for a new row, which
        /// takes the side and amounts as given. An amount on the other side is netted: the row
        /// keeps the larger side. Amount is in base currency: LocalAmount when given, else
        /// CurrencyAmount * ConvRate (rate 1 when none is given).
        /// </summary>
        public void SetFinGridAmount(int CurrentDebitCredit, LANRERIADebitCreditMode DebitCreditMode, double CurrencyAmount, double ConvRate = 1, double LocalAmount = 0)
        {
            if (ConvRate == 0)
                ConvRate = 1;
            double localAmount = LocalAmount != 0 ? LocalAmount : CurrencyAmount * ConvRate;
            DebitCreditMode = DebitCreditMode == LANRERIADebitCreditMode.Credit ? LANRERIADebitCreditMode.Credit : LANRERIADebitCreditMode.Debit;

            if (CurrentDebitCredit == -1)
            {
                DebitCredit = DebitCreditMode;
                CurAmount = CurrencyAmount;
                Amount = localAmount;
            }
            else
            {
                double sign = DebitCredit == DebitCreditMode ? 1 : -1;
                double newAmount = Amount + sign * localAmount;
                double newCurAmount = CurAmount + sign * CurrencyAmount;
                if (newAmount < 0)
                {
                    DebitCredit = DebitCredit == LANRERIADebitCreditMode.Debit ? LANRERIADebitCreditMode.Credit : LANRERIADebitCreditMode.Debit;
                    newAmount = -newAmount;
                    newCurAmount = -newCurAmount;
                }
                Amount = newAmount;
                CurAmount = newCurAmount;
            }

            ConversionRate = CurAmount != 0 ? Math.Round(Amount / CurAmount, 6) : ConvRate;
        }

        /// <summary>Copies each attribute of the list into the ledger attribute slot it names.</summary>
        public void SetCommonAttributeInRow(List<LANRERIAApplicationClass.CommonAttribute> CommonAttributeList)
        {
            if (CommonAttributeList == null)
                return;
            foreach (LANRERIAApplicationClass.CommonAttribute attribute in CommonAttributeList)
            {
                if (attribute == null || attribute.LedgerAttributeIndex < 1 || attribute.LedgerAttributeIndex > 11)
                    continue;
                LedgerAttributes.SetAttribute(attribute.LedgerAttributeIndex, new IDName(attribute.AttributeID == Guid.Empty ? "" : attribute.AttributeID.ToString(), attribute.AttributeName));
            }
        }
    }
}
