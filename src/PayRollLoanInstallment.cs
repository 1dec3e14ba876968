/*
 * Pairs an installment date with an amount, both starting at default values.
 */
using LANRERIAIntUtility;
using System;

namespace SyreZa {
    internal class PayRollLoanInstallment {
        /// <summary>
        /// Unset dates hold LANRERIAConvert.DBMinimumDate.
        /// </summary>
        internal DateTime InstallmentDate = LANRERIAConvert.DBMinimumDate;
        internal double InstallmentAmount = 0;
    }
}
