/*
 * One slab of a leave benefit: a range from From to Upto, and its Percentage.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIALeaveSlabBenefitDetail
    {
        public double From;
        public double Upto;
        public double Percentage;
    }
}
