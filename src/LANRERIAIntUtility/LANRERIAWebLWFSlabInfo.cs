/*
 * Plain class holding one state's LWF slab: LWFEmployee and LWFEmployer as doubles, plus the
 * state's StateISID and StateName.
 */
using System;
using System.Collections.Generic;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAWebLWFSlabInfo
    {
        public double LWFEmployee;
        public double LWFEmployer;
        public int StateISID;
        public string StateName = string.Empty;
    }
}
