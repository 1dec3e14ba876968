/*
 * One scored criterion in an evaluation's lstDetail list; Score is a double that stays 0 when not
 * set.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAPayEvaluationScoreDetail
    {
        public string ID = string.Empty;
        public IDName Criteria = new IDName();
        public double Score;
        public string Remark = string.Empty;
    }
}
