/*
 * Holds one professional tax slab: an amount range, a tax rate, and a special amount tied to a
 * month. Nothing here checks that FromAmount is below ToAmount.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebProfessionalTaxSlabInfo
    {
        public double FromAmount;
        public string ID = string.Empty;
        public double SpecialAmount;
        public LANRERIAMonth SpecialMonth;
        public double TaxRate;
        public double ToAmount;
    }
}
